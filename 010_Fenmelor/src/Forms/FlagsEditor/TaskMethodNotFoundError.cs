/*
 * Exception that AsyncTask.ForFlagChange throws when a named static method returning a Task can't
 * be found on a class.
 */
using System;

namespace Fenmelor.Forms.FlagsEditor
{

   [Serializable]
	public class TaskMethodNotFoundError : Exception
    {
		public string MethodName { get; private set; }
		public Type ClassType { get; private set; }

		public TaskMethodNotFoundError(string methodName, Type classType)
			 : base($"The class `{classType.Name}` has no static awaitable method `{methodName}`.")
		{
			MethodName = methodName;
			ClassType = classType;
		}
	}
}
