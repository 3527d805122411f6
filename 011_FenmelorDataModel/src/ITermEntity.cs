using System.Collections.Generic;

namespace Fenmelor.DataModel
{
	/// <summary>
	/// Each version of an entity shares one Id across terms; term lookups rely on this.
	/// </summary>
	public interface ITermEntity: IEntity
	{
		/// <summary>
		/// Enumerates over all terms that contain a specific version, i.e.
		/// are not only copies of enitites from other terms.
		/// </summary>
		IEnumerable<ITerm> TermsWithSpecificVersions
		{
			get;
		}

		/// <summary>
		/// Gets a term version of this entity by inserting a term.
		/// </summary>
		/// <param name="term">Term.</param>
		/// <returns>Entity.</returns>
		ITermEntity GetTermVersion(ITerm term);

		/// <summary>
		/// The Entity to refer to if the term in which the entity was queried
		/// has no entities. If this doesn't exist, the root term (AllTerms) of the current term will be searched for the entity 
		/// and if this doesn't work the database will be used.
		/// </summary>
		ITermEntity DoesNotExist
		{
			get;
		}

		/// <summary>
		/// The Term the entity is part of.
		/// </summary>
		ITerm Term
		{
			// May be null; term helpers then read the entity itself instead of a term version.
			get;
		}

		/// <summary>
		/// If the entity was deleted.
		/// </summary>
		bool Deleted
		{
			// Deleted entities never count as belonging to the current term.
			get;
		}


		/// <summary>
		/// This function sets all the version of the ITermEntity to the same value,
		/// it is intended for the case of entities, with which the user thinks it should
		/// be the same thing everywhere.
		/// </summary>
		/// <param name="propertyName">name of the property, e.g. "Name"</param>
		/// <param name="value">value, e.g. "English"</param>
		void SetAllVersions(string propertyName, object value);
	}
}
