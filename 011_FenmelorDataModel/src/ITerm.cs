using System;
using System.Collections.Generic;

namespace Fenmelor.DataModel
{
	public interface ITerm : IEntity
	{
		/// <summary>
		/// The name of the term.
		/// </summary>
		string Name
		{
			get;
		}

		/// <summary>
		/// The first day of the term.
		/// </summary>
		DateTime StartTime
		{
			get;
		}

		/// <summary>
		/// The last day of the term.
		/// </summary>
		DateTime EndTime
		{
			get;
		}

		/// <summary>
		/// All entities of the term.
		/// </summary>
		IEnumerable<ITermEntity> Entities
		{
			// GetTermProperty searches this sequence by Id to find a term version of an entity.
			get;
		}

		/// <summary>
		/// Root of the terms.
		/// </summary>
		ITerm AllTerms
		{
			// BelongsToCurrentTerm treats a term equal to its own AllTerms as the root, so every
			// entity counts as belonging to it.
			get;
		}

		/// <summary>
		/// The standard time table for a day.
		/// </summary>
		ITimeTable DefaultTimeTable
		{
			get;
		}
	}
}
