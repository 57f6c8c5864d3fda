using System.Windows.Forms;
using SolvoZa;

namespace ElleTra
{
}
