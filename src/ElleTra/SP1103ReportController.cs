using System.ComponentModel.Design;
using SolvoZa;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Reflection.Emit;
using ElleTra;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace ElleTra
{
}
