/*
 * Receives collection change notifications together with their sender and arguments.
 */
namespace Fenmelor.DataModel
{
    public interface INotifiable
    {
        void Notify(object sender, CollectionChangedEventArgs args);
    }
}
