using Fenmelor.FrameworkExtensions;
using System;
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
	}

}
