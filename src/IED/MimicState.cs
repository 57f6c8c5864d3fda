using System.Drawing;

namespace IED
{
    /// <summary>
    /// One switching state of a mimic element: its image and the discrete inputs that select it.
    /// </summary>
    public class MimicState
    {
        public Image Image { get; private set; }

        public DiscreteStateCollection Discretes { get; private set; }

        public MimicState(Image image)
        {
            Image = image;
            Discretes = new DiscreteStateCollection();
        }
    }
}
