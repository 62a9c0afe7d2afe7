/*
 * Declares the storage exceptions for the audit application, all rooted in
 * StorageTypes.EStorageException. EStorageSimpleCheckedOut derives from EStorageCheckedOut, while
 * the wrong-application, too-new-version and old-version exceptions derive directly from the
 * shared base. Each class has the usual parameterless, message and message-plus-inner-exception
 * constructors. Each class also has a static constructor that first runs the unit class's
 * initializer.
 */
namespace AuditExceptionUnit
{
    /// <summary>
    /// Subclass of EStorageCheckedOut, so a handler for EStorageCheckedOut also catches it. Where
    /// both are caught separately, the catch for this type must come first.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageSimpleCheckedOut : EStorageCheckedOut
    {
        /// <summary>
        /// Runs the unit class's static constructor before this type is used; every exception class
        /// in this unit repeats the same step.
        /// </summary>
        static EStorageSimpleCheckedOut()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageSimpleCheckedOut()
            : base()
        {
        }

        public EStorageSimpleCheckedOut(string message)
            : base(message)
        {
        }
        
        /// <summary>
        /// Keeps the causing exception as InnerException, so the original failure stays visible
        /// when this one is reported.
        /// </summary>
        public EStorageSimpleCheckedOut(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Base of EStorageSimpleCheckedOut. Catching this type covers both checked-out exceptions.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageCheckedOut : StorageTypes.EStorageException
    {
        static EStorageCheckedOut()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageCheckedOut()
            : base()
        {
        }

        public EStorageCheckedOut(string message)
            : base(message)
        {
        }

        public EStorageCheckedOut(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Direct child of the storage base exception, with no relation to the checked-out pair, so it
    /// needs its own catch or a catch on the base.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageWrongApplication : StorageTypes.EStorageException
    {
        static EStorageWrongApplication()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageWrongApplication()
            : base()
        {
        }

        public EStorageWrongApplication(string message)
            : base(message)
        {
        }

        public EStorageWrongApplication(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Sibling of EStorageOldVersion; neither derives from the other, so catching one does not
    /// catch the other.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageTooNewVersion : StorageTypes.EStorageException
    {
        static EStorageTooNewVersion()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageTooNewVersion()
            : base()
        {
        }

        public EStorageTooNewVersion(string message)
            : base(message)
        {
        }

        public EStorageTooNewVersion(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Sibling of EStorageTooNewVersion, derived directly from the storage base exception.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageOldVersion : StorageTypes.EStorageException
    {
        static EStorageOldVersion()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageOldVersion()
            : base()
        {
        }

        public EStorageOldVersion(string message)
            : base(message)
        {
        }

        public EStorageOldVersion(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
