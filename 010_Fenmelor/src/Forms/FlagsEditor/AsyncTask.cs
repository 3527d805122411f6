using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Administration.Flags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Fenmelor.Forms.FlagsEditor
{


	/// <summary>
	/// Gives each task a fresh Guid to tell instances apart.
	/// </summary>
	public sealed class AsyncTask
	{
		public Guid Id { get; private set; }

		public Func<IProgress<TaskProgress>, Task> TheTask { get; private set; }

		/// <summary>
		/// Wraps a task without progress by ignoring the progress reporter.
		/// </summary>
		public AsyncTask(Func<Task> task) : this(_ => task()) { }

		public AsyncTask(Func<IProgress<TaskProgress>, Task> task)
		{
			TheTask = task;
			Id = Guid.NewGuid();
		}

		/// <summary>
		/// The tasks a change of the flag to the new value starts: the static methods of the flag's
		/// class that its [AsyncTask] attributes name for that change, taking the progress reporter
		/// or nothing.
		/// </summary>
		public static IEnumerable<AsyncTask> ForFlagChange(PropertyInfo flag, bool newFlagValue)
		{
			return flag.GetCustomAttributes<AsyncTaskAttribute>().Where(task => task.Trigger.TriggersOn(newFlagValue)).Select(task =>
			{
				var method = flag.DeclaringType.GetMethod(task.StaticMethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null || !typeof(Task).IsAssignableFrom(method.ReturnType))
				{
					throw new TaskMethodNotFoundError(task.StaticMethodName, flag.DeclaringType);
				}
				return method.GetParameters().Length == 0
					? new AsyncTask(() => (Task)method.Invoke(null, null))
					: new AsyncTask(progress => (Task)method.Invoke(null, new object[] { progress }));
			}).ToList();
		}
	}

}
