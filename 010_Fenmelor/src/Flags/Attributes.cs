/*
 * Attributes that attach metadata to flag properties: display text numbers, restart or reload
 * needs, follow-up tasks and user prompts. A helper decides whether a transition applies to a new
 * flag value. AsyncTask and UserPrompt pair their payload with a FlagStateTransition, so one
 * property can carry several of them, one per transition.
 */
using System;

namespace Fenmelor.Flags
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FlagDescriptionAttribute(int descriptionLinguaNumber, int groupLinguaNumber) : Attribute
    {
        public int DescriptionLinguaNumber { get; private set; } = descriptionLinguaNumber;
        public int GroupLinguaNumber { get; private set; } = groupLinguaNumber;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ApplicationRestartRequiredAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DataSourceReloadRequiredAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class AsyncTaskAttribute : Attribute
    {
        public AsyncTaskAttribute(string staticMethodName, FlagStateTransition trigger)
        {
            StaticMethodName = staticMethodName;
            Trigger = trigger;
        }

        public FlagStateTransition Trigger { get; private set; }
        public string StaticMethodName { get; private set; }
    }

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

    public static class UserPromptTriggerExtensions
    {
        /// <summary>
        /// OnChange always fires, OnActivate only when the flag switches to true, and OnDeactivate
        /// only when it switches to false. Any other enum value throws ArgumentException. Example:
        /// OnDeactivate with newFlagValue false returns true.
        /// </summary>
        public static bool TriggersOn(this FlagStateTransition trigger, bool newFlagValue)
        {
            return trigger switch
            {
                FlagStateTransition.OnChange => true,
                FlagStateTransition.OnActivate => newFlagValue,
                FlagStateTransition.OnDeactivate => !newFlagValue,
                _ => throw new ArgumentException()
            };
        }
    }
}
