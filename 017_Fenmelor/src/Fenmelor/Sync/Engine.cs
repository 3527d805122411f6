/*
 * Matches base entities against import entities and reports each outcome through events: matched
 * pairs through NewPair, unmatched base entities through NewBaseEntity, and unmatched import
 * entities through NewImportEntity. Subclasses build entities from native exchange records and
 * describe the columns and the key column.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Fenmelor.Sync
{
    public abstract partial class Engine
    {
        public event EventHandler<EntityEventArgs> NewBaseEntity;
        public event EventHandler<EntityEventArgs> NewImportEntity;
        public event EventHandler<PairEventArgs> NewPair;

        public abstract unsafe Entity GetSyncEntity(CXchgData* pXchgData);
        public abstract ArrayList GetColumnIds();
        public abstract string GetColumnName(int Id);
        public abstract Type GetColumnDataType(int Id);
        public abstract int GetKeyId();

        public virtual void ProcessXchgData(ArrayList arBaseEntities, ArrayList arImportEntities)
        {
            // The loops remove matched items from copies, so the caller's lists stay unchanged and
            // the outer foreach never enumerates a list it modifies.
            ArrayList arBaseEntitiesClone = new ArrayList(arBaseEntities);
            ArrayList arImportEntitiesClone = new ArrayList(arImportEntities);

            foreach (Entity pImportEntity in arImportEntities)
            {
                foreach (Entity pBaseEntity in arBaseEntitiesClone)
                {
                    // This is Entity's overloaded operator, which calls Compare, not a reference
                    // test. For example, with base [A1, B2] and import [B2', C3], it yields the
                    // pair (B2, B2') and then reports A1 as base-only and C3 as import-only.
                    if (pBaseEntity == pImportEntity)
                    {
                        ProcessPair(pBaseEntity, pImportEntity);

                        // Remove both entities from the Entity Arrays
                        arBaseEntitiesClone.Remove(pBaseEntity);
                        arImportEntitiesClone.Remove(pImportEntity);
                        // Leaving the inner loop at once keeps the removal from breaking its
                        // enumeration, and each import entity pairs with at most the first
                        // remaining base match.
                        break;
                    }
                }
            }

            // All the Entities still left in the Entity Arrays haven't enough match
            foreach (Entity pBaseEntity in arBaseEntitiesClone)
            {
                // This entity has no match in the import grid
                ProcessBaseEntity(pBaseEntity);
            }

            foreach (Entity pImportEntity in arImportEntitiesClone)
            {
                // This entity has no match in the base grid
                ProcessImportEntity(pImportEntity);
            }
        }

        protected virtual void ProcessBaseEntity(Entity pEntity)
        {
            // A null check is needed because the event field is null when nothing is subscribed.
            if (NewBaseEntity != null) NewBaseEntity(this, new EntityEventArgs(pEntity));
        }

        protected virtual void ProcessImportEntity(Entity pEntity)
        {
            if (NewImportEntity != null) NewImportEntity(this, new EntityEventArgs(pEntity));
        }

        protected virtual void ProcessPair(Entity pBaseEntity, Entity pImportEntity)
        {
            if (NewPair != null) NewPair(this, new PairEventArgs(new Pair(pBaseEntity, pImportEntity)));
        }
    }
}
