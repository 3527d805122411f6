/*
 * A coupling is itself a lesson, an entity and notifiable, and links back to its base lesson.
 */
namespace Fenmelor.DataModel.Deprecated
{
  public interface ICoupling : ILesson, IEntity, INotifiable
  {
    IBaseLesson BaseLesson { get; }
  }
}
