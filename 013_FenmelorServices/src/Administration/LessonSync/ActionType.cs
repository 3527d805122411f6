/*
 * Lists the kinds of sync action: delete local, change local, take remote.
 */
namespace Fenmelor.Services.Administration.LessonSync
{
    public enum ActionType
    {
        DeleteLocal,
        ChangeLocal,
        TakeRemote
    }
}
