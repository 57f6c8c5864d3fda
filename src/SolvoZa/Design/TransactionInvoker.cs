/*
 * A delegate called with a designer host and one argument that returns an object.
 */
using System.ComponentModel.Design;

namespace SolvoZa.Design
{
    public delegate object TransactionInvoker(IDesignerHost host, object param);
}
