using System;
using System.Collections.Generic;

namespace GridCtrl
{
    public class Row : GridObject
    {
        // One value per column; grows on demand, so rows made before their columns still work.
        private readonly List<object> values = new List<object>();

        internal Row(Grid parentGrid, int height)
        {
            grid = parentGrid;
            Size = height;
        }

        /// <summary>
        /// The cell value: a string for Text/TextUFS columns, a double for Numeric columns.
        /// </summary>
        public object this[int column]
        {
            get
            {
                if (column < values.Count)
                {
                    return values[column];
                }
                return DefaultValue(column);
            }
            set
            {
                while (values.Count <= column)
                {
                    values.Add(DefaultValue(values.Count));
                }
                values[column] = value;
            }
        }

        private object DefaultValue(int column)
        {
            if (grid != null && column >= 0 && column < grid.Columns.Count
                && grid.Columns[column].Type == Column.ColumnType.Numeric)
            {
                return grid.Columns[column].Minimum;
            }
            return "";
        }

        protected override void Dispose(bool disposeManagedResources)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        public override ObjectType GetObjectType()
        {
            return ObjectType.Row;
        }
    }
}
