using System;

namespace GridCtrl
{
    public enum ObjectType
    {
        Grid,
        Column,
        Row,
        Cell
    }

    public abstract class GridObject : IDisposable
    {
        protected Grid grid;

        protected bool disposed;

        /// <summary>
        /// Column width or row height in pixels.
        /// </summary>
        public int Size { get; set; }

        protected abstract void Dispose(bool disposeManagedResources);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public abstract ObjectType GetObjectType();
    }
}
