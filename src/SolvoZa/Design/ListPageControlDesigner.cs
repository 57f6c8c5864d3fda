/*
 * Design-time designer for ListPageControl that counts a point as a designer hit only where the
 * control's list box reports one, letting the control take mouse input there.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace SolvoZa.Design
{
    public class ListPageControlDesigner : PageControlDesigner
    {
        public ListPageControl ListPageControl { get; private set; }

        public override void Initialize(IComponent component)
        {
            ListPageControl = (ListPageControl) component;
            base.Initialize(component);
        }

        protected  override bool GetHitTest(Point point)
        {
            // No point counts as a hit until Initialize has stored the control.
            if (ListPageControl == null) return false;
            return ListPageControl.GetListBoxHitTest(point);
        }
    }
}
