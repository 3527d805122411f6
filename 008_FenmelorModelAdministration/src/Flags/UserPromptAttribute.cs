/*
 * Attaches a numeric prompt text and the transition it applies to; AllowMultiple lets one property
 * carry several prompts, for example one per direction.
 */
namespace Fenmelor.Model.Administration.Flags
{
   using System;

   [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
   public sealed class UserPromptAttribute : Attribute
   {      
      public UserPromptAttribute(int promptText, FlagStateTransition trigger)
      {
         PromptText = promptText;
         Trigger = trigger;
      }

      public int PromptText { get; private set; }
      public FlagStateTransition Trigger { get; private set; }
   }
}
