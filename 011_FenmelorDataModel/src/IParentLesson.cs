using System.Collections.Generic;

namespace Fenmelor.DataModel
{
	/// <summary>
	/// A parent lesson owns its couplings; new ones are made through CreateCoupling rather than
	/// constructed separately.
	/// </summary>
	public interface IParentLesson: ILesson, ISchedulableFactory, ITermEntity
	{
		/// <summary>
		/// All children of the parent lesson.
		/// </summary>
		IEnumerable<ICoupling> Couplings
		{
			get;
		}

		/// <summary>
		/// Create a new child lesson (in this class it does actually also come in the form of a coupling).
		/// </summary>
		ICoupling CreateCoupling();
	}
}
