/*
 * Declares the contract of a remote service: each method marked OperationContract is an
 * asynchronous call returning ValueTask, and the nested records and classes are the messages those
 * calls carry. Many entity kinds share one pattern: a FilterPaged query returns a PagedResult of
 * the entity or its View, a lookup by EntityId often returns a Ref, an update sends a request that
 * pairs an EntitySign with the entity, and a DependenciesOn call returns EnityCountList entries.
 * Login runs as an exchange of opaque byte arrays through AuthServerStep1 and then
 * AuthServerStep2. The one-time-token path uses the nullable operatorId from RequestOTTChallenge
 * to fill the OperatorId of a LoginByOneTimeToken request.
 */
using DataAccessLayer;
using ModelLayer;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using CipherRestClient.DataTypes;
using System.Runtime.CompilerServices;
using System.Collections;

namespace MelnoLix
{
    /// <summary>
    /// ServiceContract on the interface and OperationContract on its methods turn each method into
    /// a remote call; the nested records add no operations of their own and only define message
    /// shapes.
    /// </summary>
    [ServiceContract]
    public interface IMelnoLix
    {
        /// <summary>
        /// An interface static field, read as IMelnoLix.MaxMessageSize without any implementation
        /// instance; 33554432 equals 32 × 1024 × 1024. Nothing else in this interface reads it, so
        /// the limit takes effect only where hosting or client code applies it.
        /// </summary>
        public static readonly int MaxMessageSize = 33554432;
        #region BloodGroup

        //Регион предназначен для работы с групами крови

        [OperationContract]
        ValueTask<BloodGroup[]> GetBloodGroups();

        #endregion

        #region CAActionsHistory

        //Регион предназначен для работы с записями действий, произведённых в ЦС

        [OperationContract]
        ValueTask<PagedResult<CAActionsHistoryView>> GetCAActionsHistoryViewPaged(FilterPaged fp);

        /// <summary>
        /// Update requests in this interface share this shape, so a single message carries the
        /// signature together with the entity. The [property: DataMember] target puts the attribute
        /// on the property the positional record generates, not on the constructor parameter.
        /// </summary>
        [DataContract]
        public record UpdateCAActionsHistoryRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] CAActionsHistory entity);

        [OperationContract]
        ValueTask<CAActionsHistory> UpdateCAActionsHistory(UpdateCAActionsHistoryRequest request);

        /// <summary>
        /// Pages of the raw entity; GetCAActionsHistoryViewPaged takes the same FilterPaged but
        /// returns the View type.
        /// </summary>
        [OperationContract]
        ValueTask<PagedResult<CAActionsHistory>> GetCAActionsHistoryPaged(FilterPaged fp);

        /// <summary>
        /// Wraps the result in Ref rather than returning the entity itself, as
        /// GetDeferredStaffJobById does.
        /// </summary>
        [OperationContract]
        ValueTask<Ref<CAActionsHistory>> GetCAActionsHistoryById(EntityId Id);

        /// <summary>
        /// A lookup list with no arguments, returned as a whole array without paging.
        /// </summary>
        [OperationContract]
        ValueTask<CertActionType[]> GetCertActionTypes();

        #endregion

        #region CertLink

        //Регион предназначен для работы с записями связок сертификатов

        [OperationContract]
        ValueTask<PagedResult<CertLinkView>> GetCertLinkViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<PagedResult<CertLink>> GetCertLinkPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<CertLink>> GetCertLinkById(EntityId Id);

        [DataContract]
        public record UpdateCertLinkRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] CertLink entity);

        [OperationContract]
        ValueTask<CertLink> UpdateCertLink(UpdateCertLinkRequest request);

        #endregion

        #region Credential

        //Регион предназначен для работы полномочиями пользователей

        [OperationContract]
        ValueTask<Credential[]> GetCredentials();

        #endregion

        #region Db

        // сервисный функционал 
        [OperationContract]
        ValueTask<DbServerSizes[]> srvGetDbServerSizes();
        [OperationContract]
        ValueTask<DbSpaceUsed[]> srvGetDbSpaceUsed();
        [OperationContract]
        ValueTask<MaintenanceJobRegistry[]> srvGetVisibleMaintenanceJobs();
        /// <summary>
        /// Takes a JobId whose JobGuid may be left null; the same JobId type keys the enable,
        /// start, log and schedule calls below.
        /// </summary>
        [OperationContract]
        ValueTask<MaintenanceJobInfo[]> srvGetMaintenanceJobInfo(JobId job);

        /// <summary>
        /// Unlike most request records here, this one has no DataContract or DataMember attributes.
        /// Its members are numbered in constructor order (ContractModel), so reordering the
        /// parameters changes the contract.
        /// </summary>
        public record srvEnableMaintenanceJobRequest(bool Enabled, JobId job);
        /// <summary>
        /// Returns Ref&lt;bool&gt; rather than a bare bool; srvStartMaintenanceJob below uses the
        /// same wrapper.
        /// </summary>
        [OperationContract]
        ValueTask<Ref<bool>> srvEnableMaintenanceJob(srvEnableMaintenanceJobRequest request);
        [OperationContract]
        ValueTask<Ref<bool>> srvStartMaintenanceJob(JobId job);
        [OperationContract]
        ValueTask<MaintenanceJobLog[]> srvGetMaintenanceJobLog(JobId job);
        [OperationContract]
        ValueTask<MaintenanceJobSchedule[]> srvGetMaintenanceJobSchedule(JobId job);
        [OperationContract]
        ValueTask<IndexesFragmentation[]> srvGetIndexesFragmentation();
        [OperationContract]
        ValueTask<CommonMaintenanceLog[]> srvGetCommonMaintenanceLog();
        /// <summary>
        /// Positional record class: JobCode is required and JobGuid defaults to null, so new
        /// JobId(code) is valid. Because it is a record, two JobId values with the same code and
        /// Guid compare equal.
        /// </summary>
        public record class JobId(short JobCode, Guid? JobGuid = null);


        #endregion

        #region DeferredStaffJob

        //Регион предназначен для работы с записями отложенной выгрузки

        [OperationContract]
        ValueTask<PagedResult<DeferredStaffJob>> GetDeferredStaffJobListPaged(FilterPaged fp);

        /// <summary>
        /// Unlike the Ref-returning lookups, this one returns the DeferredStaffJob directly.
        /// </summary>
        [OperationContract]
        ValueTask<DeferredStaffJob> GetDeferredStaffJobById(EntityId Id);

        /// <summary>
        /// This record has no DataContract attribute. Its members are numbered in constructor
        /// order, so their order is part of the contract.
        /// </summary>
        public record UpdateDeferredStaffJobRequest(
            EntitySign entitySign,
            DeferredStaffJob entity);

        [OperationContract]
        ValueTask<DeferredStaffJob> UpdateDeferredStaffJob(UpdateDeferredStaffJobRequest request);

        //Добавляет запись на выгрузку в транспортный файл
        [OperationContract]
        ValueTask<DeferredStaffJob> AddDeferredStaffJob(AddDeferredStaffJobRequest request);

        /// <summary>
        /// Carries two signatures, entitySign and altEntitySign, next to one entity. Like the
        /// update request above, it has no DataContract attribute, so constructor order defines its
        /// members.
        /// </summary>
        public record AddDeferredStaffJobRequest(
            EntitySign entitySign,
            EntitySign altEntitySign,
            DeferredStaffJob entity);

        //Получение страниц списка записей на выгрузку
        [OperationContract]
        ValueTask<PagedResult<DeferredStaffJobView>> GetDeferredStaffJobViewPaged(FilterPaged fp);

        /// <summary>
        /// Completed is a nullable DateTime, so callers must allow a status that has no completion
        /// time.
        /// </summary>
        [DataContract]
        public record GetDeferredStaffJobStatusResponse(
            [property: DataMember] byte StaffJobStatusId,
            [property: DataMember] DateTime? Completed,
            [property: DataMember] string ErrorDescription);

        //Получение состояния транспортного файла
        [OperationContract]
        ValueTask<GetDeferredStaffJobStatusResponse> GetDeferredStaffJobStatus(EntityId AppointmentJobId);

        /// <summary>
        /// Shares StaffJobStatusId and Completed with the status response but carries no error
        /// text.
        /// </summary>
        [DataContract]
        public record CancelDeferredStaffJobResponse(
            [property: DataMember] byte StaffJobStatusId,
            [property: DataMember] DateTime? Completed);

        //Отмена отложенной выгрузки
        [OperationContract]
        ValueTask<CancelDeferredStaffJobResponse> CancelDeferredStaffJob(EntityId AppointmentJobId);

        [OperationContract]
        ValueTask<StaffJobStatus[]> GetStaffJobStatusList();

        #endregion

        #region EndEntityType 
        [OperationContract]
        ValueTask<EndEntityType[]> GetEndEntityTypes();

        #endregion

        #region EntityHistory
        /// <summary>
        /// Takes the request record declared just below; C# lets an interface member use a nested
        /// type declared later in the same interface.
        /// </summary>
        [OperationContract]
        ValueTask<HistoryEntry[]> GetEntityHistory(GetEntityHistoryRequest request);
        /// <summary>
        /// This record has no DataContract attribute, so entityType and entityId are numbered 1
        /// and 2 on the wire in their constructor order.
        /// </summary>
        public record GetEntityHistoryRequest(EnityType entityType, long entityId);

        /// <summary>
        /// Pairs an entity with its history in one message. The explicit constructor and the init
        /// accessors let values be set either positionally or through an object initializer.
        /// </summary>
        [DataContract]
        public record EntityAndHistory
        {
            /// <summary>
            /// Holds whatever the constructor or the init accessor received, including null; only
            /// the HistoryEntries getter turns null into an empty array.
            /// </summary>
            private HistoryEntry[]? historyEntries;

            /// <summary>
            /// Both arguments may be null: new EntityAndHistory(null, null) gives a null
            /// ModelEntity and a HistoryEntries of length zero.
            /// </summary>
            public EntityAndHistory(ModelEntity? modelEntity, HistoryEntry[]? historyEntries)
            {
                ModelEntity = modelEntity;
                this.historyEntries = historyEntries;
            }

            [DataMember]
            public ModelEntity? ModelEntity { get; init; }

            /// <summary>
            /// The getter substitutes Array.Empty&lt;HistoryEntry&gt;() for null, so callers can
            /// loop over HistoryEntries without a null check. A null assigned through init is
            /// stored as null and read back as empty.
            /// </summary>
            [DataMember]
            public HistoryEntry[] HistoryEntries { get => historyEntries ?? Array.Empty<HistoryEntry>(); init => historyEntries = value; }

            /// <summary>
            /// Enables var (entity, history) = result. It reads the properties rather than the
            /// field, so history is never null even when the field is.
            /// </summary>
            public void Deconstruct(out ModelEntity? modelEntity, out HistoryEntry[] historyEntries)
            {
                modelEntity = ModelEntity;
                historyEntries = HistoryEntries;
            }
        }

        /// <summary>
        /// This member has no OperationContract attribute, but protobuf-net.Grpc binds every method
        /// of the contract, so it is a service operation all the same.
        /// </summary>
        ValueTask<EntityAndHistory> GetEntityAndHistory(GetEntityHistoryRequest request);

        #endregion

        #region  Filter
        /// <summary>
        /// Returns a plain ValueTask, so the call reports completion or failure but no value; the
        /// filter travels inside a Ref.
        /// </summary>
        [OperationContract]
        ValueTask SetAuditEntityViewFilter(Ref<AuditEntityViewFilter> auditEntityViewFilter);
        [OperationContract]
        ValueTask SetAuditEntityFilter(Ref<AuditEntityFilter> auditEntityFilter);

        /// <summary>
        /// Configuration comes back as string keys mapped to string values; any typing of those
        /// values is left to the caller.
        /// </summary>
        [OperationContract]
        ValueTask<IDictionary<string, string>> GetPKIConfiguration();
        #endregion

        #region  FlexiParams
        [OperationContract]
        ValueTask<ConfigOptions> GetConfigOptions();

        /// <summary>
        /// Takes and returns ConfigOptions, so the caller gets a ConfigOptions object back from the
        /// same call that sets it.
        /// </summary>
        [OperationContract]
        ValueTask<ConfigOptions> SetConfigOptions(ConfigOptions configOptions);
        #endregion
        /// <summary>
        /// Request for GetSignatureInfo in the FlexiService region. Signed is nullable, so a
        /// request can leave out a signing time.
        /// </summary>
        [DataContract]
        public record GetSignatureInfoRequest(
            [property: DataMember] EnityType EnityType,
            [property: DataMember] long EntityId,
            [property: DataMember] DateTime? Signed);

        /// <summary>
        /// Request for ObtainRecordIdsForSign: it sends a SystemParams value, the operation returns
        /// a SystemParams, and ExArg is optional.
        /// </summary>
        [DataContract]
        public record ObtainRecordIdsForSignRequest(
            [property: DataMember] EnityType EnityType,
            [property: DataMember] long? ExArg,
            [property: DataMember] SystemParams systemParams);

        #region FlexiService

        // Регион предназначен для доступа к информации о сервере

        [OperationContract]
        ValueTask<string> GetDbServerTime();

        /// <summary>
        /// Server time is returned as a string, not a DateTime, so parsing it and knowing its
        /// format fall to the caller.
        /// </summary>
        [OperationContract]
        ValueTask<string> GetServerTime();

        [OperationContract]
        ValueTask<string> GetDbName();


        // Регион предназначен для доступа к информации о версии компонентов системы

        [OperationContract]
        ValueTask<SysInfo> GetDBVersion();

        /// <summary>
        /// Returns an array of SysInfo, whereas GetDBVersion returns a single entry.
        /// </summary>
        [OperationContract]
        ValueTask<SysInfo[]> GetFullVersionInfo();

        /// <summary>
        /// The result is wrapped in Ref; the request names the entity by type and id, with an
        /// optional signing time.
        /// </summary>
        [OperationContract]
        ValueTask<Ref<EntitySignView>> GetSignatureInfo(GetSignatureInfoRequest request);

        [OperationContract]
        ValueTask<string> GetWebVersion();
        #endregion

        #region  SystemParams
        [OperationContract]
        ValueTask<SystemParams> ObtainRecordIdsForSign(ObtainRecordIdsForSignRequest request);

        #endregion

        #region ModelEntity
        /// <summary>
        /// Explicit Order values fix EntityId at 1 and Type at 2, so reordering these properties in
        /// source leaves the contract unchanged.
        /// </summary>
        [DataContract]
        public record GetEntityRequest([property: DataMember(Order = 1)] long EntityId, [property: DataMember(Order = 2)] EnityType Type);

        [OperationContract]
        ValueTask<Ref<ModelEntity>> GetEntityById(GetEntityRequest request);
        #endregion

        #region KeysDevice

        //Регион предназначен для работы с записями ключевых устройств

        [OperationContract]
        ValueTask<PagedResult<KeysDeviceView>> GetKeysDeviceViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<KeysDevice>> GetKeysDeviceById(EntityId KeysDeviceId);

        [OperationContract]
        ValueTask<PagedResult<KeysDevice>> GetKeysDevicePaged(FilterPaged fp);

        /// <summary>
        /// Returns no value, so a failed delete can only show up as an exception from the call.
        /// </summary>
        [OperationContract]
        ValueTask DeleteKeysDevice(EntityId KeysDeviceId);

        [DataContract]
        public record UpdateKeysDeviceRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] KeysDevice entity);

        [OperationContract]
        ValueTask<KeysDevice> UpdateKeysDevice(UpdateKeysDeviceRequest request);

        /// <summary>
        /// Returns EnityCountList entries for the device; every DependenciesOn call in this
        /// interface uses the same EnityCountList[] shape.
        /// </summary>
        [OperationContract]
        ValueTask<EnityCountList[]> GetKeysDeviceDependenciesOn(EntityId Id);

        /// <summary>
        /// The three chip serials are raw byte arrays, while ProductRegNumber and SystemDevIdStr
        /// are strings. This record has no DataContract attribute, so reordering its members changes
        /// the wire contract.
        /// </summary>
        public record GetKeysDeviceIdBySerialsRequest(
            int KeysDeviceModelId,
            string ProductRegNumber,
            byte[] MemoryChipSerial,
            byte[] SmartChipSerial,
            byte[] ContactlessChipSerial,
            string SystemDevIdStr);

        /// <summary>
        /// Response with a nullable KeysDeviceId and two flags. Like its request, it has no
        /// DataContract attribute, so constructor order defines its members.
        /// </summary>
        public record GetKeysDeviceIdBySerialsResponse(
            long? KeysDeviceId,
            bool SNsAreNotSet,
            bool OldRegNum20ch);

        [OperationContract]
        ValueTask<GetKeysDeviceIdBySerialsResponse> GetKeysDeviceIdBySerials(GetKeysDeviceIdBySerialsRequest request);

        /// <summary>
        /// Reference lists for keys devices, each returned as a whole array with no arguments.
        /// </summary>
        [OperationContract]
        ValueTask<KeysDeviceModel[]> GetKeysDeviceModelList();

        [OperationContract]
        ValueTask<KeysDeviceState[]> GetKeysDeviceStateList();

        [OperationContract]
        ValueTask<KeysDeviceType[]> GetKeysDeviceTypeList();

        #endregion

        #region LocalityCatalog

        //Регион предназначен для работы с адресными объектами ФИАС

        [OperationContract]
        ValueTask<PagedResult<LocalityCatalogView>> GetLocalityCatalogViewPaged(FilterPaged fp);

        /// <summary>
        /// ParentId is a Ref&lt;int?&gt;, so a null id can be sent inside the wrapper. Locality ids
        /// here are int, unlike the long ids used by most other entities.
        /// </summary>
        [OperationContract]
        ValueTask<LocalityCatalogView[]> GetLocalityCatalogByParent(Ref<int?> ParentId);

        [OperationContract]
        ValueTask<LocalityCatalogView> GetLocalityCatalogViewById(EntityId LocalityCatalogId);

        /// <summary>
        /// Takes one id but returns an array of LocalityCatalogView, not a single record.
        /// </summary>
        [OperationContract]
        ValueTask<LocalityCatalogView[]> GetLocalityCatalogPath(EntityId LocalityCatalogId);

        [OperationContract]
        ValueTask<LocalityCatalogView[]> GetLocalityCatalogByOrgUnitId(EntityId OrgUnitId);

        /// <summary>
        /// Looks up by AlphaNumCode instead of EntityId.
        /// </summary>
        [OperationContract]
        ValueTask<LocalityCatalogView> GetLocalityCatalogByCode(AlphaNumCode code);

        [OperationContract]
        ValueTask<LocalityType[]> GetLocalityTypes();

        [OperationContract]
        ValueTask<StreetType[]> GetStreetTypes();

        [OperationContract]
        ValueTask<Country[]> GetCountries();
        #endregion

        #region OTTLogin
        #region Authentication

        //Регион предназначен для выполнения первого шага взаимной аутентификации клиент-серверного соединения

        [DataContract]
        public record ServerStep1Reply([property: DataMember] byte[] ServerStep1Data, [property: DataMember] bool IsRobot);

        /// <summary>
        /// Takes the client's step-one bytes as they are and returns the server's bytes plus
        /// IsRobot; this contract does not define what the bytes contain.
        /// </summary>
        [OperationContract]
        ValueTask<ServerStep1Reply> AuthServerStep1(byte[] clientStep1Data);

        #endregion

        #region AuthenticationStep2

        //Регион предназначен для выполнения второго шага взаимной аутентификации клиент-серверного соединения

        [DataContract]
        public record ServerStep2Reply(
            [property: DataMember] DateTime? PreviousLogin,
            [property: DataMember] bool PwdChangeOnly,
            [property: DataMember] bool NeedCertSwitch,
            [property: DataMember] bool PwdWasReset);

        /// <summary>
        /// The second step also exchanges raw bytes. The reply's three flags and its nullable
        /// PreviousLogin are the only typed results of the handshake.
        /// </summary>
        [OperationContract]
        ValueTask<ServerStep2Reply> AuthServerStep2(byte[] clientStep2Data);

        /// <summary>
        /// Takes no argument, so nothing in the message says which session to close.
        /// </summary>
        [OperationContract]
        ValueTask CloseUserSession();

        #endregion

        #region OTTLogin Operator

        // Регион предназначен для доступа к данным по операторам
        
        [DataContract]
        public record OTTChallenge([property: DataMember] long? operatorId, [property: DataMember] byte[] passwordSalt, [property: DataMember] byte[] authChallenge);

        /// <summary>
        /// Looks up by logon name. operatorId in the result is nullable while
        /// OTTLoginRequest.OperatorId is not, so a caller must handle a null operatorId before it
        /// can build a login request.
        /// </summary>
        [OperationContract]
        ValueTask<OTTChallenge> RequestOTTChallenge(string logonName);

        /// <summary>
        /// All three fields are required by type; ClientSalt and AuthDigest are raw byte arrays,
        /// and this contract does not define how they are computed.
        /// </summary>
        [DataContract]
        public record OTTLoginRequest(
            [property: DataMember] long OperatorId,
            [property: DataMember] byte[] ClientSalt,
            [property: DataMember] byte[] AuthDigest);

        /// <summary>
        /// Carries the same PwdChangeOnly and PwdWasReset flags as ServerStep2Reply, so both login
        /// paths end with the same pair of flags.
        /// </summary>
        [DataContract]
        public record OTTLoginResult([property: DataMember] bool PwdChangeOnly, [property: DataMember] bool PwdWasReset);

        [OperationContract]
        ValueTask<OTTLoginResult> LoginByOneTimeToken(OTTLoginRequest request);

        #endregion
        #endregion

        #region OfficialPerson

        //Регион предназначен для работы с записями должностных лиц

        [OperationContract]
        ValueTask<PagedResult<OfficialPerson>> GetOfficialPersonPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<OfficialPerson>> GetOfficialPersonById(EntityId OfficialPersonId);

        [DataContract]
        public record UpdateOfficialPersonRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] OfficialPerson entity);

        [OperationContract]
        ValueTask<OfficialPerson> UpdateOfficialPerson(UpdateOfficialPersonRequest request);

        [OperationContract]
        ValueTask<PagedResult<OfficialPersonView>> GetOfficialPersonViewPaged(FilterPaged fp);

        /// <summary>
        /// Returns full Credential records for the person, whereas GetOfficialRoleCredentials
        /// returns only int ids.
        /// </summary>
        [OperationContract]
        ValueTask<Credential[]> GetCredentialsByOfficialPersonId(EntityId OfficialPersonId);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOfficialPersonDependenciesOn(EntityId Id);

        #endregion

        #region OfficialRole

        //Регион предназначен для работы ролями должностных лиц

        [OperationContract]
        ValueTask<OfficialRole[]> GetOfficialRoleList();

        [OperationContract]
        ValueTask<OfficialRole[]> GetOfficialRoleByOrganizationId(EntityId OrganizationId);

        /// <summary>
        /// Returns credential ids as int[], the same type as CredentialId in CredentialRequest.
        /// </summary>
        [OperationContract]
        ValueTask<int[]> GetOfficialRoleCredentials(EntityId OfficialRoleId);

        /// <summary>
        /// Has no DataContract attribute, so OfficialRoleId and CredentialId are numbered in
        /// constructor order. The same record serves both EnableCredential and DisableCredential.
        /// </summary>
        public record CredentialRequest(int OfficialRoleId, int CredentialId);

        [OperationContract]
        ValueTask EnableCredential(CredentialRequest request);

        [OperationContract]
        ValueTask DisableCredential(CredentialRequest request);

        #endregion

        #region Operator

        //Регион предназначен для работы с записями операторов ЦС

        [OperationContract]
        ValueTask<PagedResult<Operator>> GetOperatorPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<PagedResult<OperatorView>> GetOperatorViewPaged(FilterPaged fp);

        /// <summary>
        /// Pages with a Paged value plus a device id instead of FilterPaged. Without a DataContract
        /// attribute, constructor order defines the members.
        /// </summary>
        public record GetOperatorViewPagedByKeysDeviceIdRequest(Paged Paged, long KeysDeviceId);
        [OperationContract]
        ValueTask<PagedResult<OperatorView>> GetOperatorViewPagedByKeysDeviceId(GetOperatorViewPagedByKeysDeviceIdRequest request);

        [OperationContract]
        ValueTask<Ref<Operator>> GetOperatorById(EntityId OperatorId);

        /// <summary>
        /// Both ids are nullable, so callers must allow either one to be absent.
        /// </summary>
        [DataContract]
        public record CurrentOperatorData(
            [property: DataMember] long? Id,
            [property: DataMember] long? CertLinkId,
            [property: DataMember] bool NeedCertSwitch);

        /// <summary>
        /// Returns CurrentOperatorData, so besides Id the caller also receives CertLinkId and
        /// NeedCertSwitch.
        /// </summary>
        [OperationContract]
        ValueTask<CurrentOperatorData> GetCurrentOperatorId();

        [OperationContract]
        ValueTask DeleteOperator(EntityId OperatorId);

        [DataContract]
        public record UpdateOperatorRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] Operator entity);

        [OperationContract]
        ValueTask<Operator> UpdateOperator(UpdateOperatorRequest request);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOperatorDependenciesOn(EntityId Id);

        #region Operator пароль

        /// <summary>
        /// Five positional members with no DataContract attribute, so their order is the wire
        /// contract. PwdUpdateTS has the same long type as the PwdUpdateTS that
        /// GenOperNewPasswordUID returns for an OperatorId.
        /// </summary>
        public record ResetOperatorPasswordExRequest(
            EntityId OperatorId,
            long PwdUpdateTS,
            byte[] ClientSeed,
            byte[] NewPwdHash,
            byte[] CmdDigest);

        [OperationContract]
        ValueTask ResetOperatorPasswordEx(ResetOperatorPasswordExRequest request);

        /// <summary>
        /// Response of GenOperNewPasswordUID: a long timestamp value, an int counter and a salt.
        /// Unlike the reset request, it uses explicit DataContract attributes.
        /// </summary>
        [DataContract]
        public record GenOperNewPasswordUIDResponse([property: DataMember] long PwdUpdateTS, [property: DataMember] int PwdUpdatesCtr, [property: DataMember] byte[] PwdSaltForSign);

        [OperationContract]
        ValueTask<GenOperNewPasswordUIDResponse> GenOperNewPasswordUID(EntityId OperatorId);

        /// <summary>
        /// Same shape as ResetOperatorPasswordExRequest minus OperatorId, so the request names no
        /// operator.
        /// </summary>
        public record ChangeUserPasswordExRequest(
            long PwdUpdateTS,
            byte[] ClientSeed,
            byte[] NewPwdHash,
            byte[] CmdDigest);

        [OperationContract]
        ValueTask ChangeUserPasswordEx(ChangeUserPasswordExRequest request);

        /// <summary>
        /// Like GenOperNewPasswordUIDResponse, but it adds OperatorId, and GenMyNewPasswordUID
        /// takes no argument to name one.
        /// </summary>
        [DataContract]
        public record GenMyNewPasswordUIDResponse(
            [property: DataMember] long OperatorId,
            [property: DataMember] long PwdUpdateTS,
            [property: DataMember] int PwdUpdatesCtr,
            [property: DataMember] byte[] PwdSaltForSign);

        [OperationContract]
        ValueTask<GenMyNewPasswordUIDResponse> GenMyNewPasswordUID();

        //🡓 Внутреннее обслуживание системы 🡓

        [OperationContract]
        ValueTask SwitchToNextCert(EntitySign entitySign);

        /// <summary>
        /// AuthFails is a byte, so it holds values from 0 to 255. PwdResetByName is the only member
        /// here declared as a nullable string.
        /// </summary>
        [DataContract]
        public record IsOperatorLoginActiveResponse(
            [property: DataMember] bool IsPwdActivated,
            [property: DataMember] bool HasActiveCert,
            [property: DataMember] DateTime? PreviousLogin,
            [property: DataMember] byte AuthFails,
            [property: DataMember] string? PwdResetByName);

        [OperationContract]
        ValueTask<IsOperatorLoginActiveResponse> IsOperatorLoginActive(EntityId OperatorId);
        #endregion
        #endregion

        #region Organization

        //Регион предназначен для работы с записями организаций

        [OperationContract]
        ValueTask<PagedResult<OrganizationView>> GetOrganizationViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<Organization>> GetOrganizationById(EntityId Id);

        [DataContract]
        public record UpdateOrganizationRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] Organization entity);

        [OperationContract]
        ValueTask<Organization> UpdateOrganization(UpdateOrganizationRequest request);

        /// <summary>
        /// Insert takes two signatures, entitySign and ouEntitySign, while
        /// UpdateOrganizationRequest takes one.
        /// </summary>
        [DataContract]
        public record InsertOrganizationRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] EntitySign ouEntitySign,
            [property: DataMember] Organization entity);

        [OperationContract]
        ValueTask<Organization> InsertOrganization(InsertOrganizationRequest request);

        [OperationContract]
        ValueTask DeleteOrganization(EntityId Id);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOrganizationDependenciesOn(EntityId Id);

        /// <summary>
        /// Returns Ref&lt;byte?&gt;, so the level fits in a byte and may be null inside the
        /// wrapper; the org unit level calls below use the same type.
        /// </summary>
        [OperationContract]
        ValueTask<Ref<byte?>> GetActualOrgMaxOULevel(EntityId OrganizationId);
        #endregion

        #region OrgDecree

        //Регион предназначен для работы с записями организационно-распорядительных документов должностных лиц

        [OperationContract]
        ValueTask<PagedResult<OrgDecree>> GetOrgDecreePaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<OrgDecree>> GetOrgDecreeById(EntityId Id);

        [DataContract]
        public record UpdateOrgDecreeRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] OrgDecree entity);

        [OperationContract]
        ValueTask<OrgDecree> UpdateOrgDecree(UpdateOrgDecreeRequest request);

        [OperationContract]
        ValueTask<PagedResult<OrgDecreeView>> GetOrgDecreeViewPaged(FilterPaged fp);

        #endregion

        #region OrgPosition

        //Регион предназначен для работы с записями должностей в структуре организаций

        [OperationContract]
        ValueTask<PagedResult<OrgPosition>> GetOrgPositionPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<PagedResult<OrgPositionView>> GetOrgPositionViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<OrgPosition>> GetOrgPositionById(EntityId Id);

        [DataContract]
        public record UpdateOrgPositionRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] OrgPosition entity);

        [OperationContract]
        ValueTask<OrgPosition> UpdateOrgPosition(UpdateOrgPositionRequest request);

        [OperationContract]
        ValueTask DeleteOrgPosition(EntityId Id);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOrgPositionDependenciesOn(EntityId Id);

        #endregion

        #region OrgRoleFilter

        //Регион предназначен для работы с контекстами ролей в структуре

        [OperationContract]
        ValueTask<PagedResult<OrgRoleFilter>> GetOrgRoleFilterPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<PagedResult<OrgRoleFilterView>> GetOrgRoleFilterViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<OrgRoleFilter>> GetOrgRoleFilterById(EntityId OrgRoleId);

        [DataContract]
        public record UpdateOrgRoleFilterRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] OrgRoleFilter entity);

        [OperationContract]
        ValueTask<OrgRoleFilter> UpdateOrgRoleFilter(UpdateOrgRoleFilterRequest request);

        [OperationContract]
        ValueTask DeleteOrgRoleFilter(EntityId OrgRoleId);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOrgRoleFilterDependenciesOn(EntityId Id);

        #endregion

        #region OrgUnit

        //Регион предназначен для работы с записями организационных единиц

        [OperationContract]
        ValueTask<PagedResult<OrgUnit>> GetOrgUnitPaged(FilterPaged fp);

        /// <summary>
        /// Returns the org units as one array, with no paging.
        /// </summary>
        [OperationContract]
        ValueTask<OrgUnit[]> GetAllOrgUnitsOfOrganization(EntityId OrganizationId);

        [OperationContract]
        ValueTask<Ref<OrgUnit>> GetOrgUnitById(EntityId Id);

        [DataContract]
        public record UpdateOrgUnitRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] OrgUnit entity);

        [OperationContract]
        ValueTask<OrgUnit> UpdateOrgUnit(UpdateOrgUnitRequest request);

        [OperationContract]
        ValueTask DeleteOrgUnit(EntityId Id);

        [OperationContract]
        ValueTask<PagedResult<OrgUnitView>> GetOrgUnitViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<EnityCountList[]> GetOrgUnitDependenciesOn(EntityId Id);

        /// <summary>
        /// Source and destination ids for OUStaffTransfer. Both are long, so swapping them still
        /// compiles; the argument order must be checked by hand.
        /// </summary>
        [DataContract]
        public record OrgUnitTransferRequest([property: DataMember] long SrcOUId, [property: DataMember] long DstOUId);

        [OperationContract]
        ValueTask OUStaffTransfer(OrgUnitTransferRequest request);

        /// <summary>
        /// One record serves both AddOrgUnitTerritory and DeleteOrgUnitTerritory; LocalityCatalogId
        /// is an int while OrgUnitId is a long.
        /// </summary>
        [DataContract]
        public record OrgUnitTerritoryRequest([property: DataMember] int LocalityCatalogId, [property: DataMember] long OrgUnitId);

        [OperationContract]
        ValueTask AddOrgUnitTerritory(OrgUnitTerritoryRequest request);

        [OperationContract]
        ValueTask DeleteOrgUnitTerritory(OrgUnitTerritoryRequest request);

        /// <summary>
        /// Shared by AddOrgUnitRAOffice and DeleteOrgUnitRAOffice. Its member order puts OrgUnitId
        /// first, the reverse of OrgUnitTerritoryRequest.
        /// </summary>
        [DataContract]
        public record OrgUnitRAOfficeRequest([property: DataMember] long OrgUnitId, [property: DataMember] int RAOfficeId);

        [OperationContract]
        ValueTask AddOrgUnitRAOffice(OrgUnitRAOfficeRequest request);

        [OperationContract]
        ValueTask DeleteOrgUnitRAOffice(OrgUnitRAOfficeRequest request);

        [OperationContract]
        ValueTask<Ref<byte?>> GetOULevel(EntityId OrgUnitId);

        /// <summary>
        /// Parent and child ids are both long, so swapping them compiles; GetOULevelIfNoLoop takes
        /// them as one pair.
        /// </summary>
        [DataContract]
        public record ParentChildOrgUnitRequest([property: DataMember] long ParentOUId, [property: DataMember] long ChildOUId);
        [OperationContract]
        ValueTask<Ref<byte?>> GetOULevelIfNoLoop(ParentChildOrgUnitRequest request);

        [OperationContract]
        ValueTask<Ref<byte?>> GetChildOULevel(EntityId OrgUnitId);
        #endregion

        #region OrgUnitSubType
        
        [OperationContract]
        ValueTask<OrgSubType[]> GetOrgSubTypeList();

        #endregion

        #region PhysicalPerson

        //Регион предназначен для работы с записями физических лиц

        [OperationContract]
        ValueTask<PagedResult<PhysicalPerson>> GetPhysicalPersonPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<PhysicalPerson>> GetPhysicalPersonById(EntityId Id);

        [OperationContract]
        ValueTask<PagedResult<PhysicalPersonView>> GetPhysicalPersonViewPaged(FilterPaged fp);

        [DataContract]
        public record UpdatePhysicalPersonRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] PhysicalPerson entity);

        [OperationContract]
        ValueTask<PhysicalPerson> UpdatePhysicalPerson(UpdatePhysicalPersonRequest request);

        [OperationContract]
        ValueTask DeletePhysicalPerson(EntityId Id);

        [OperationContract]
        ValueTask<EnityCountList[]> GetPhysicalPersonDependenciesOn(EntityId Id);

        #endregion

        #region PkiEndEntity

        //Регион предназначен для работы с записями конечных объектов PKI

        [OperationContract]
        ValueTask<PagedResult<PkiEndEntity>> GetPkiEndEntityPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<PkiEndEntity>> GetPkiEndEntityById(EntityId Id);

        /// <summary>
        /// Looks up by OfficialPersonId instead of the end entity's own id and still returns a Ref.
        /// </summary>
        [OperationContract]
        ValueTask<Ref<PkiEndEntity>> GetPkiEndEntityByOfficialPersonId(EntityId OfficialPersonId);

        [DataContract]
        public record UpdatePkiEndEntityRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] PkiEndEntity entity);

        [OperationContract]
        ValueTask<PkiEndEntity> UpdatePkiEndEntity(UpdatePkiEndEntityRequest request);

        [OperationContract]
        ValueTask DeletePkiEndEntity(EntityId PkiEndEntityId);

        [OperationContract]
        ValueTask<PagedResult<PkiEndEntityView>> GetPkiEndEntityViewPaged(FilterPaged fp);

        [OperationContract]
        ValueTask<EnityCountList[]> GetPkiEndEntityDependenciesOn(EntityId Id);

        [OperationContract]
        ValueTask<PkiEndEntityState[]> GetPkiEndEntityStateList();

        #endregion

        #region RAOffice

        //Регион предназначен для работы с записями центров регистрации, в укрупненной структуре

        [OperationContract]
        ValueTask<PagedResult<RAOffice>> GetRAOfficePaged(FilterPaged fp);

        [OperationContract]
        ValueTask<Ref<RAOffice>> GetRAOfficeById(EntityId Id);

        [OperationContract]
        ValueTask<PagedResult<RAOfficeView>> GetRAOfficeViewPaged(FilterPaged fp);

        /// <summary>
        /// Its request type is declared just after; C# allows this forward reference inside the
        /// interface.
        /// </summary>
        [OperationContract]
        ValueTask<RAOffice> UpdateRAOffice(UpdateRAOfficeRequest request);
        [DataContract]
        public record UpdateRAOfficeRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] RAOffice entity);

        [OperationContract]
        ValueTask DeleteRAOffice(EntityId Id);

        [OperationContract]
        ValueTask<EnityCountList[]> GetRAOfficeDependenciesOn(EntityId Id);

        [OperationContract]
        ValueTask<RAOffice[]> GetRAOfficeListByOrgUnitId(EntityId OrgUnitId);

        #endregion

        #region StaffActionType

        //Регион предназначен для работы с типами кадровых действий на рабочих местах

        [OperationContract]
        ValueTask<StaffActionType[]> GetStaffActionTypeList();

        #endregion

        #region StateOfClient

        //Регион предназначен для работы с записями состояния рабочего места

        [OperationContract]
        ValueTask<StateOfClient> GetStateOfClient(EntityId PkiEndEntityId);

        /// <summary>
        /// The request record is declared after GetWaitingStatesPaged below.
        /// </summary>
        [OperationContract]
        ValueTask<StateOfClient> UpdateStateOfClient(UpdateStateOfClientRequest request);

        /// <summary>
        /// Paging is keyed by a LastProcessedId value and a PageSize rather than by FilterPaged.
        /// </summary>
        public record WaitingStatesRequest(
            [property: DataMember] long LastProcessedId,
            [property: DataMember] int PageSize);

        /// <summary>
        /// Returns the entries together with PageSize and TotalRows, so a caller can compare the
        /// rows received against the total.
        /// </summary>
        public record WaitingStatesResult(
            [property: DataMember] WaitingEntry[] Entries,
            [property: DataMember] int PageSize,
            [property: DataMember] int TotalRows);
        [OperationContract]
        ValueTask<WaitingStatesResult> GetWaitingStatesPaged(WaitingStatesRequest request);
        [DataContract]
        public record UpdateStateOfClientRequest(
            [property: DataMember] EntitySign entitySign,
            [property: DataMember] StateOfClient entity);

        #endregion

        #region VirTokenOwner

        /// <summary>
        /// This record has no DataContract attribute, so its parameters' order forms the wire
        /// contract. newPassword is sent as a plain string.
        /// </summary>
        public record ChangeVirTokenOwnerPasswordRequest(long pkiEndEntityId, string newPassword);
        
        /// <summary>
        /// Returns a plain ValueTask, so success shows only as the call completing without an
        /// exception.
        /// </summary>
        [OperationContract]
        ValueTask ChangeVirTokenOwnerPassword(ChangeVirTokenOwnerPasswordRequest request);

        /// <summary>
        /// A mutable class rather than a record: its properties have setters and it has a
        /// parameterless constructor, unlike VirToken, which sets its values once through init.
        /// </summary>
        [DataContract]
        public class VirTokenOwner
        {
            /// <summary>
            /// An explicit parameterless constructor; CreateVirTokenOwnerResult's field initializer
            /// uses it.
            /// </summary>
            public VirTokenOwner(){}

            [DataMember]
            public string UserName { get; set; }

            /// <summary>
            /// May hold null; the VirTokens getter returns Array.Empty&lt;VirToken&gt;() in that
            /// case.
            /// </summary>
            private VirToken[] virTokens;
            [DataMember]
            public VirToken[] VirTokens { get => virTokens ?? Array.Empty<VirToken>() ; set => virTokens = value; }

            /// <summary>
            /// Starts as TripleStatusEnum.None until it is set.
            /// </summary>
            [DataMember]
            public TripleStatusEnum Status { get;  set; } = TripleStatusEnum.None;
        }
        /// <summary>
        /// Block and unblock take the end entity id; the token-level calls below take a token Uri
        /// instead.
        /// </summary>
        [OperationContract]
        ValueTask BlockVirTokenOwner(EntityId pkiEndEntityId);
        [OperationContract]
        ValueTask UnblockVirTokenOwner(EntityId pkiEndEntityId);
        [OperationContract]
        ValueTask<VirTokenOwner> GetVirTokenOwner(EntityId pkiEndEntityId);

        /// <summary>
        /// The only constructor copies Uri, Title, Status and both timestamps from a
        /// VirtualTokenData. Pin and Puk are not copied there and stay null unless set with an
        /// object initializer.
        /// </summary>
        [DataContract]
        public record VirToken
        {
            public VirToken(VirtualTokenData data)
            {
                Uri = data.Uri;
                Title = data.Title;
                Status = data.Status;
                CreatedDateTime = data.CreatedDateTime;
                StatusChangeDateTime = data.StatusChangeDateTime;
            }

            [DataMember]
            public string Uri { get; init; }
            [DataMember]
            public string Title { get; init; }
            [DataMember]
            public TripleStatusEnum Status { get; init; }
            [DataMember]
            public DateTime CreatedDateTime { get; init; }
            [DataMember]
            public DateTime StatusChangeDateTime { get; init; }
            [DataMember]
            public byte[] Pin { get; init; }
            [DataMember]
            public byte[] Puk { get; init; }
        }

        [DataContract]
        public record CreateVirTokenOwnerRequest([property: DataMember] long pkiEndEntityId, [property: DataMember] bool createVirtualToken);
        /// <summary>
        /// VirTokenOwner is a public field, not a property, set to a new owner. A fresh result
        /// therefore has a non-null owner with empty VirTokens and Status None.
        /// </summary>
        [DataContract]
        public class CreateVirTokenOwnerResult
        {
            [DataMember]
            public VirTokenOwner VirTokenOwner = new VirTokenOwner();
            /// <summary>
            /// Password is a raw byte array, unlike the string newPassword in
            /// ChangeVirTokenOwnerPasswordRequest.
            /// </summary>
            [DataMember]
            public byte[] Password { get; set; }
        }
        /// <summary>
        /// Takes the end entity id directly and returns the owner together with the Password bytes.
        /// </summary>
        [OperationContract]
        ValueTask<CreateVirTokenOwnerResult> CreateVirTokenOwner(EntityId pkiEndEntityId);
        /// <summary>
        /// Takes an end entity id and returns a VirToken, whose Uri string is what ResetVirToken
        /// and DeleteVirToken take.
        /// </summary>
        [OperationContract]
        ValueTask<VirToken> CreateVirToken(EntityId pkiEndEntityId);
        /// <summary>
        /// Two operations share this line: ResetVirToken returns a VirToken and DeleteVirToken
        /// returns nothing, and both take the token's Uri string.
        /// </summary>
        [OperationContract]
        ValueTask<VirToken> ResetVirToken(string virTokenUri);[OperationContract]
        ValueTask DeleteVirToken(string virTokenUri);
        #endregion
    }

}
