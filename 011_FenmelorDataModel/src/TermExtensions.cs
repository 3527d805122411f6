using System.Collections.Generic;

namespace Fenmelor.DataModel
{
	/// <summary>
	/// Reads property values by name through reflection, so callers pass the property name as a
	/// string rather than a typed accessor.
	/// </summary>
	public static class TermExtensions
	{
		public static object GetTermProperty(this ITerm term, ITermEntity entity, string property)
		{
			// An entity with no term, or already in the requested term, is read directly without
			// searching that term's entities.
			if (entity.Term == term || entity.Term == null)
			{
				// GetProperty returns null for an unknown name, so a misspelled property name
				// throws here.
				return entity.GetType().GetProperty(property).GetValue(entity, null);

			}
			else
			{
				// Term versions are matched by Id; the first entity in the term with the same Id
				// supplies the value.
				foreach (ITermEntity e in term.Entities)
					if (e.Id == entity.Id)
						return e.GetType().GetProperty(property).GetValue(e, null);
			}
			// Null means the term holds no version of this entity; it is also what a property
			// holding null yields.
			return null;
		}

		/// <summary>
		/// Get property in all terms in the interval of the project.
		/// </summary>
		/// <param name="entity">Entity</param>
		/// <param name="property">Name of property in string format.</param>
		/// <returns>List with values.</returns>
		public static IEnumerable<object> GetPropertyInAllTerms(ITermEntity entity, string property)
		{
			IList<object> ret = new List<object>();
			// One entry per context term, in the context's order, so results line up by index with
			// Context.Terms.
			foreach (ITerm term in entity.Context.Terms)
			{
				object value = term.GetTermProperty(entity, property);
				ret.Add(value);
			}
			return ret;
		}

		/// <summary>
		/// Determines if an entity belongs to the current term.
		/// Returns false if the element is not in the context, is deleted
		/// or has a term that is not the current term.
		/// </summary>
		/// <param name="entity">Entity.</param>
		/// <returns>Does entity belong to the current term?</returns>
		public static bool BelongsToCurrentTerm(this ITermEntity entity)
		{
			//if the entity is null
			if (entity == null)
				return false;

			//if the entity has no context
			else if (entity.Context == null)
				return false;

			//if the entity is deleted
			else if (entity.Deleted)
				return false;

			//term of the entity
			ITerm term = entity.Term;

			//if term is the same as the current term
			if (term == entity.Context.CurrentTerm)
				return true;

			//if current term is null
			else if (entity.Context.CurrentTerm == null)
				return true;

			//if current term is root
			else if (entity.Context.CurrentTerm == entity.Context.CurrentTerm.AllTerms)
				return true;

			//if not:
			return false;
		}
	}
}
