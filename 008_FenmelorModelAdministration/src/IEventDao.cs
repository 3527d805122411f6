namespace Fenmelor.Model.Administration
{
   using System.Collections.Generic;

   /// <summary>
   /// Storage operations for events; events are read through the IEvent interface only.
   /// </summary>
   public interface IEventDao
   {
      /// <summary>
      ///    Returns all events.
      /// </summary>
      IEnumerable<IEvent> GetAll();

      /// <summary>
      ///    Returns an existing single event.
      /// </summary>
      IEvent GetById(int id);

      /// <summary>
      ///    Create a new event.
      /// </summary>
      IEvent Create();

      /// <summary>
      ///    Update an existing  event.
      /// </summary>
      void Update(IEvent aEvent);

      /// <summary>
      ///    Delete an existing event.
      /// </summary>
      void Delete(IEvent aEvent);
   }
}
