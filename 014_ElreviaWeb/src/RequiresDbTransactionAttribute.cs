namespace Elrevia.Web
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;

    /// <summary>
    /// Marker attribute for Database Transaction Requirements.
    /// </summary>
    /// <remarks>
    /// Attached to a Command method to declare that the method requires a
    /// database transaction.
    /// </remarks>
    public class RequiresDbTransactionAttribute : System.Attribute
    {
        /// <summary>
        /// Set only by the constructors. Level exposes it read-only, so an attribute instance
        /// cannot change its level after construction.
        /// </summary>
        internal IsolationLevel FIsolationLevel;

        /// <summary>Create Instance.</summary>
        /// <remarks>
        /// Creates a new instance of the command with an unspecified isolation level meaning
        /// a generic database transaction was expected but the isolation level of the transaction
        /// can vary from requirement to requirement.
        /// </remarks>
        public RequiresDbTransactionAttribute()
            : base()
        {
            // Unspecified declares that a transaction is needed without demanding a particular
            // isolation level.
            this.FIsolationLevel = IsolationLevel.Unspecified;
        }

        /// <summary>Create Instance.</summary>
        /// <remarks>
        /// Create an instance of the RequiresDbTransactionAttribute and specify exactly
        /// at which isolation level the transaction should have started.
        /// </remarks>
        /// <param name="ALevel">Level of Isolation.</param>
        public RequiresDbTransactionAttribute(IsolationLevel ALevel)
            : base()
        {
            // No check is made; any IsolationLevel value is stored as given.
            this.FIsolationLevel = ALevel;
        }

        /// <summary>Level of Isolation.</summary>
        /// <remarks>
        /// Contains the Isolation Level expected for a transaction created on the current thread.
        /// </remarks>
        [Browsable(false)]
        public IsolationLevel Level
        {
            get { IsolationLevel result = this.FIsolationLevel; return result; }
        }
    }
}
