/*
 * Declares the two data source kinds and a read-only token describing one data source.
 */
namespace Fenmelor.Model.Administration
{
   using System;

   public enum DataSourceType
   {
      GPNFile, Multiuser
   }

   public interface IDataSourceToken
   {
      Guid Guid { get; }
      bool Active { get; }
      DataSourceType Type { get; }
      Uri URI { get; }
   }
}
