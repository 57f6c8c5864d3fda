using System.ComponentModel.Design;

namespace SolvoZa.Design
{
    /// <summary>
    /// Runs designer work as one undoable transaction.
    /// </summary>
    public static class DesignerTransactionProvider
    {
        /// <summary>
        /// Calls invoker inside a transaction named transactionName and commits it; if invoker
        /// throws, the transaction is cancelled and the exception passed on.
        /// </summary>
        public static object Do(string transactionName, IDesignerHost host, TransactionInvoker invoker, object param)
        {
            DesignerTransaction transaction = host.CreateTransaction(transactionName);
            try
            {
                object result = invoker(host, param);
                transaction.Commit();
                return result;
            }
            catch
            {
                transaction.Cancel();
                throw;
            }
        }
    }
}
