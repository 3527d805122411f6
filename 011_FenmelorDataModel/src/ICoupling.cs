using System;

namespace Fenmelor.DataModel
{
	/// <summary>
	/// A coupling is itself a lesson, so it carries every ILesson member alongside its link to the
	/// parent.
	/// </summary>
	public interface ICoupling : ILesson, ISchedulableFactory, ITermEntity
	{
		/// <summary>
		/// Reference to the lesson to which this coupling belongs.
		/// </summary>
		IParentLesson BaseLesson
		{
			get;
		}

		/// <summary>
		/// Additional text with information about the coupling.
		/// </summary>
		string Text1
		{
			get;
			set;
		}

		/// <summary>
		/// Additional text with information about the coupling.
		/// </summary>
		string Text2
		{
			get;
			set;
		}

		/// <summary>
		/// The value or factor of the coupling, applied for a multiplication calculation
		/// or added if an additive operator is chosen.
		/// </summary>
		double ValueOrFactor
		{
			// Read as a multiplier or as an addend depending on OperatorType.
			get;
			set;
		}

		/// <summary>
		/// Operation method, e.g. additive or multiplication.
		/// </summary>
		Func<double, double> OperatorForValue
		{
			// Applied to a lesson value to produce the coupled value.
			get;
			set;
		}

		/// <summary>
		/// The type of operation.
		/// </summary>
		ValueCalculationOperatorEnum OperatorType { get; }
	}
}
