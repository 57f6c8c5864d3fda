/*
 * Defines a grid column whose cells are DataGridViewRgb565fCell instances, passed to the base
 * constructor as the template.
 */
using System.Windows.Forms;

namespace ElleTra
{
    public class DataGridViewRgb565fColumn : DataGridViewColumn
    {
        public DataGridViewRgb565fColumn() : base(new DataGridViewRgb565fCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null passes; a non-null template passes only when its runtime type is assignable
                // from DataGridViewRgb565fCell, and otherwise the setter throws before the base
                // template changes.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewRgb565fCell)))
                {
                    throw new System.InvalidCastException("Cell must be a DataGridViewRgb565fCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
