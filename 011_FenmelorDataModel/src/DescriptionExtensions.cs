/*
 * Tells whether a description lists the given type among its description types.
 */
using System;
using System.Linq;

namespace Fenmelor.DataModel
{
    public static class DescriptionExtensions
    {
        public static bool IsForArt(this IDescription description, Type type)
        {
            return description.DescriptionTypes.Contains(type);
        }
    }
}
