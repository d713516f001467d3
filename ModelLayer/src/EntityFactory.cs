/*
 * Maps an EnityType value to a new, empty instance of the matching ModelEntity subclass;
 * ModelViewFactory.CreateModel calls it and then fills the instance from a data row.
 */
using System;

namespace ModelLayer
{
    public static class EntityFactory
    {
        /// <summary>
        /// The switch keeps no state, so each call returns a distinct fresh object, and the same
        /// value always yields the same class.
        /// </summary>
        public static ModelEntity CreateModelEntity(EnityType entityType)
        {
            switch (entityType)
            {
                case EnityType.RAOffice:
                    return new RAOffice();

                case EnityType.Operator:
                    return new Operator();

                case EnityType.PhysicalPerson:
                    return new PhysicalPerson();

                case EnityType.JuridicalPerson:
                    return new JuridicalPerson();

                case EnityType.FOP:
                    return new FOP();

                case EnityType.TaxPayer:
                    return new TaxPayer();

                case EnityType.Stamp:
                    return new Stamp();

                case EnityType.AgreementTemplate:
                    return new AgreementTemplate();

                case EnityType.ClientAgreement:
                    return new ClientAgreement();

                case EnityType.OrgPosition:
                    return new OrgPosition();

                // Two cases return a class whose name differs from the enum member: OrgRole gives
                // OrgRoleFilter, and CertificateLink further down gives CertLink.
                case EnityType.OrgRole:
                    return new OrgRoleFilter();

                case EnityType.OrgUnit:
                    return new OrgUnit();

                case EnityType.OfficialPerson:
                    return new OfficialPerson();

                case EnityType.OrgDecree:
                    return new OrgDecree();

                case EnityType.DeferredStaffJob:
                    return new DeferredStaffJob();

                case EnityType.KeysDevice:
                    return new KeysDevice();

                case EnityType.PkiEndEntity:
                    return new PkiEndEntity();

                case EnityType.CertificateLink:
                    return new CertLink();

                case EnityType.CAActionsHistory:
                    return new CAActionsHistory();

                case EnityType.Bank:
                    return new Bank();

                case EnityType.Organization:
                    return new Organization();

                case EnityType.StateOfClient:
                    return new StateOfClient();
            }

            // Any EnityType value without a case, including an undefined number cast to the enum,
            // ends in this exception rather than a null result, so each new entity type needs its
            // own case above.
            throw new ArgumentOutOfRangeException(nameof(entityType), entityType, "Unsupported entity type");
        }
    }
}
