/*
 * An empty class marked with the "Converters" designer category; it declares no members.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Manhattan_Control_Panel {
    [DesignerCategory("Converters")]
    public class ClassDesignerConverters {

    }

}
