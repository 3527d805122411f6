/*
 * Defines which flag changes match a trigger: OnChange matches every change, OnActivate only a new
 * true value, OnDeactivate only a new false value.
 */
namespace Fenmelor.Model.Administration.Flags
{
   public enum FlagStateTransition
   {
      OnChange, OnActivate, OnDeactivate
   }

   public static class UserPromptTriggerExtensions
   {
      public static bool TriggersOn(this FlagStateTransition trigger, bool newFlagValue)
      {
         switch (trigger)
         {
            case FlagStateTransition.OnChange:
               return true;
            case FlagStateTransition.OnActivate:
               return newFlagValue;
            case FlagStateTransition.OnDeactivate:
               return !newFlagValue;
            default:
               // Reached only by enum values outside the three named members, for example a cast
               // integer.
               throw new System.ArgumentException();
         }
      }
   }
}
