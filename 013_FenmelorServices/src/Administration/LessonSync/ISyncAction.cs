/*
 * Describes one sync step with its kind, a display title and a description, and Apply performs it.
 */
using System;

namespace Fenmelor.Services.Administration.LessonSync
{
    public interface ISyncAction
    {
        ActionType Type { get; }
        string Title { get; }
        string Description { get; }

        void Apply();
    }
}
