/*
 * Kinds of entity with explicit integer values, marked serializable, so reordering members does
 * not change the stored numbers.
 */
using System;

namespace ModelLayer
{
    [Serializable]
    public enum EnityType
    {
        /// <summary>
        /// Unknown is 0, the value an uninitialized field of this type holds.
        /// </summary>
        Unknown = 0,
        RAOffice = 1,
        Operator = 2,
        PhysicalPerson = 3,
        JuridicalPerson = 4,
        FOP = 5,
        TaxPayer = 6,
        Stamp = 7,
        AgreementTemplate = 8,
        ClientAgreement = 9,
        OrgPosition = 10,
        OrgRole = 11,
        OrgUnit = 12,
        OfficialPerson = 13,
        OrgDecree = 14,
        DeferredStaffJob = 15,
        KeysDevice = 16,
        CardPrintRequest = 17,
        PkiEndEntity = 18,
        CertificateLink = 19,
        CAActionsHistory = 20,
        Bank = 21,
        BankAccount = 22,
        PaymentDevice = 23,
        Organization = 24,
        EntitySign = 25,
        StateOfClient = 26,
        /// <summary>
        /// VirtualToken breaks the contiguous run 0–26 with 100, so 27–99 are unassigned.
        /// </summary>
        VirtualToken = 100
    }
}
