/*
 * A value type carrying one assigned person's identifying strings, a tariff and a row number.
 * Clear resets every field to an empty string or zero, so no string field is null afterwards.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace SignatureFrameUnit
{
    [TUnitName("SignatureFrameUnit")]
    [StructLayout(LayoutKind.Auto)]
    public struct TAssignmentPerson
    {
        public string Guid;
        public string FirstName;
        public string Surname;
        public string Perscode;
        public string Sign;
        public string Employeeno;
        public string Position;
        public double Tariff;
        public string Password;
        public int FoundInRow;
        /// <summary>
        /// Because this is a struct, Clear resets only the variable it is called on, not any
        /// earlier copies.
        /// </summary>
        public void Clear()
        {
            Guid = "";
            FirstName = "";
            Surname = "";
            Perscode = "";
            Sign = "";
            Employeeno = "";
            Position = "";
            Tariff = 0D;
            Password = "";
            FoundInRow = 0;
        }

    }
}
