/*
 * Names what caused a notification; None is explicitly 0 and the rest follow in order.
 */
namespace Fenmelor.Notification
{
    public enum CausingAction
    {
        None = 0,
        Selected,
        Activated,
        Altered,
        Deleted,
        New
    }
}
