/*
 * Attaches two text labels to a property, one describing the flag and one naming its group; both
 * are set only by the constructor.
 */
namespace Fenmelor.Model.Administration.Flags
{
   using System;

   [AttributeUsage(AttributeTargets.Property)]
   public sealed class FlagDescriptionAttribute : Attribute
   {
      public FlagDescriptionAttribute(string descriptionTextLabel, string groupTextLabel)
      {
         DescriptionTextLabel = descriptionTextLabel;
         GroupTextLabel = groupTextLabel;
      }

      public string DescriptionTextLabel { get; private set; }

      public string GroupTextLabel { get; private set; }
   }
}
