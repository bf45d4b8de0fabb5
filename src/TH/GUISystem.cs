/*
 * Registry of the open GUI entities, shared through one static instance. AddEntity creates and
 * appends an entity. GetEntity and RemoveEntity match by runtime type, subclasses included, and
 * Update forwards the frame time to every open entity in opening order. RemoveEntity is the only
 * path that raises EntityRemoved.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;

namespace TH
{
    public delegate void GUIEntityRemovedHandler(GUIEntity entity);

    /// <summary>
    /// Keeps the open GUI entities, in the order they were opened.
    /// </summary>
    public class GUISystem
    {
        private static GUISystem sInstance = new GUISystem();

        protected List<GUIEntity> mEntities = new List<GUIEntity>();

        public event GUIEntityRemovedHandler EntityRemoved;

        public static GUISystem Instance
        {
            get { return sInstance; }
        }

        public List<GUIEntity> GetEntities()
        {
            return mEntities;
        }

        public T AddEntity<T>() where T : GUIEntity, new()
        {
            T entity = new T();
            // Duplicates are allowed: opening the same type twice keeps both, and GetEntity then
            // returns the earlier one.
            mEntities.Add(entity);
            return entity;
        }

        public T GetEntity<T>() where T : GUIEntity
        {
            foreach (GUIEntity entity in mEntities)
            {
                if (entity is T)
                {
                    return (T)entity;
                }
            }
            return null;
        }

        /// <summary>
        /// Closes every open entity that is a T, so removing a base type removes its variants too.
        /// </summary>
        public void RemoveEntity<T>() where T : GUIEntity
        {
            // Iterates a copy so entries can be removed from the list during the loop; the event
            // fires after each entity has already left the list.
            foreach (GUIEntity entity in mEntities.ToArray())
            {
                if (entity is T)
                {
                    mEntities.Remove(entity);
                    if (EntityRemoved != null)
                    {
                        EntityRemoved(entity);
                    }
                }
            }
        }

        public bool HasPopupEntity()
        {
            foreach (GUIEntity entity in mEntities)
            {
                if (entity.GetFormMode() == FormModes.Modal || entity.GetFormMode() == FormModes.Popup)
                {
                    return true;
                }
            }
            return false;
        }

        public void Update(float deltaTime)
        {
            // A snapshot again: an entity added during this loop gets its first Update next frame,
            // and one removed during it still gets this frame's call.
            foreach (GUIEntity entity in mEntities.ToArray())
            {
                entity.Update(deltaTime);
            }
        }
    }
}
