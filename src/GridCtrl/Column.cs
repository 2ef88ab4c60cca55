using System;

namespace GridCtrl
{
    public class Column : GridObject
    {
        public enum ColumnType
        {
            Text,
            TextUFS,
            Numeric
        }

        /// <summary>
        /// Both constructors overwrite this default.
        /// </summary>
        public ColumnType Type { get; set; } = ColumnType.Numeric;

        public int MaxLength { get; set; }

        public int DecimalPlace { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double Increment { get; set; }

        public string Text { get; set; } = "";

        public double FillSize { get; set; } = 1;

        ~Column()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposeManagedResources)
        {
            // Only sets the flag; nothing is released, so the finalizer does nothing else.
            if (!disposed)
            {
                disposed = true;
            }
        }

        public object Value(Row row)
        {
            // Gives the row's position in the grid's row list.
            return grid.GetRowList().IndexOf(row);
        }
        
        /// <summary>
        /// Text columns leave Minimum, Maximum and Increment at zero.
        /// </summary>
        public Column(Grid parentGrid, int width, int maxLength, bool ufs)
        {
            if (ufs)
            {
                Type = ColumnType.TextUFS;
            }
            else
            {
                Type = ColumnType.Text;
            }
            grid = parentGrid;
            Size = width;
            MaxLength = maxLength;
        }

        /// <summary>
        /// Numeric columns leave MaxLength at zero. Values range from min to max in steps of
        /// increment, shown with decimalPlace digits.
        /// </summary>
        public Column(Grid parentGrid, int width, double min, double max, double increment, int decimalPlace)
        {
            Type = ColumnType.Numeric;
            grid = parentGrid;
            Size = width;
            Minimum = min;
            Maximum = max;
            Increment = increment;
            DecimalPlace = decimalPlace;
        }
        
        public override ObjectType GetObjectType()
        {
            return ObjectType.Column;
        }


    }
}
