-- Stand-in for the CRM service's database: the fourteen views of the main window (Get…ViewPaged), run at each
-- start after schema.sql. One table per view, named after the view class, its columns named as the class's
-- [Bind] fields (with Id, Created, Updated, Deleted of ModelView); dates as text 'yyyy-MM-dd HH:mm:ss'.
-- A row with Deleted set is a deleted one: shown only through the session's audit filter.

CREATE TABLE PhysicalPersonView (Id INTEGER PRIMARY KEY, LastName TEXT, FirstName TEXT, MiddleName TEXT, Gender INTEGER,
    DateOfBirth TEXT, PassportCountryCode TEXT, PassportSeriesNumber TEXT, PassportIssueDate TEXT, DRFO TEXT,
    DemographicUniqueRecNo TEXT, PhoneMobile TEXT, PhoneHome TEXT, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO PhysicalPersonView VALUES
(1, 'Шевчук', 'Олена', 'Петрівна', 0, '1985-03-14 00:00:00', 'UKR', 'СН123456', '2001-04-02 00:00:00', '3120410527', '19850314-01234', '+380501234567', '0442345678', '2024-01-10 09:00:00', '2024-01-10 09:00:00', NULL),
(2, 'Коваленко', 'Андрій', 'Іванович', 1, '1979-11-02 00:00:00', 'UKR', 'КВ654321', '1996-12-20 00:00:00', '2903815671', '19791102-00457', '+380671112233', NULL, '2024-01-12 10:30:00', '2024-06-03 14:00:00', NULL),
(3, 'Бондаренко', 'Ірина', 'Миколаївна', 0, '1992-07-25 00:00:00', 'UKR', '001245873', '2018-08-15 00:00:00', '3380209864', '19920725-02198', '+380939876543', NULL, '2024-02-01 11:15:00', '2024-02-01 11:15:00', NULL),
(4, 'Ткаченко', 'Сергій', 'Васильович', 1, '1968-05-30 00:00:00', 'UKR', 'МЕ741852', '1994-09-01 00:00:00', '2494107733', '19680530-00311', '+380504445566', '0562334455', '2024-02-05 08:45:00', '2024-02-05 08:45:00', '2024-09-18 16:20:00'),
(5, 'Мельник', 'Оксана', 'Богданівна', 0, '1988-12-09 00:00:00', 'UKR', 'КС369258', '2004-12-24 00:00:00', '3245601928', '19881209-01876', '+380668889900', NULL, '2024-03-11 13:00:00', '2024-03-11 13:00:00', NULL),
(6, 'Кравченко', 'Дмитро', 'Олегович', 1, '1995-02-17 00:00:00', 'UKR', '002367419', '2019-03-05 00:00:00', '3471508236', '19950217-03345', '+380971234000', NULL, '2024-03-20 15:40:00', '2024-11-02 10:00:00', NULL),
(7, 'Олійник', 'Наталія', 'Степанівна', 0, '1974-08-21 00:00:00', 'UKR', 'ВК258147', '1990-10-11 00:00:00', '2716305542', '19740821-00762', '+380953332211', '0322456789', '2024-04-02 09:10:00', '2024-04-02 09:10:00', NULL),
(8, 'Лисенко', 'Тарас', 'Юрійович', 1, '1983-04-06 00:00:00', 'UKR', 'ЕН852963', '1999-05-14 00:00:00', '3041912275', '19830406-00924', '+380685556677', NULL, '2024-04-15 12:00:00', '2024-04-15 12:00:00', '2025-01-09 11:30:00'),
(9, 'Руденко', 'Марія', 'Андріївна', 0, '1999-10-30 00:00:00', 'UKR', '003489256', '2021-11-22 00:00:00', '3652004481', '19991030-04417', '+380632223344', NULL, '2024-05-06 10:25:00', '2024-05-06 10:25:00', NULL),
(10, 'Савченко', 'Віктор', 'Григорович', 1, '1961-01-19 00:00:00', 'UKR', 'АМ147369', '1997-02-28 00:00:00', '2225110394', '19610119-00158', '+380509998877', '0612789012', '2024-06-17 14:05:00', '2024-06-17 14:05:00', NULL),
(11, 'Петренко', 'Юлія', 'Олександрівна', 0, '1990-06-12 00:00:00', 'UKR', '004512783', '2017-07-19 00:00:00', '3304718862', '19900612-02563', '+380677770011', NULL, '2024-07-01 16:30:00', '2024-07-01 16:30:00', '2024-12-20 09:45:00'),
(12, 'Мороз', 'Богдан', 'Павлович', 1, '1986-09-03 00:00:00', 'UKR', 'ВС963741', '2002-10-07 00:00:00', '3159307615', '19860903-01488', '+380991110022', NULL, '2025-02-03 08:15:00', '2025-02-03 08:15:00', NULL);

CREATE TABLE OfficialPersonView (Id INTEGER PRIMARY KEY, PhysicalPersonName TEXT, PassportSeriesNumber TEXT, OrganizationUnitName TEXT,
    JuridicalPersonEGRPOU TEXT, PositionName TEXT, OrgUnitId INTEGER, OrganizationId INTEGER, PhysicalPersonId INTEGER, RoleName TEXT,
    OfficialRoleId INTEGER, OrganizationName TEXT, WorkPhone TEXT, MobilePhone TEXT, IsRoleBoosted INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OfficialPersonView VALUES
(1, 'Шевчук Олена Петрівна', 'СН123456', 'Бухгалтерія', '31245678', 'Головний бухгалтер', 2, 1, 1, 'Підписант', 1, 'ТОВ «Зоря Полісся»', '0442345600', '+380501234567', 0, '2024-01-15 09:00:00', '2024-01-15 09:00:00', NULL),
(2, 'Коваленко Андрій Іванович', 'КВ654321', 'Дирекція', '31245678', 'Директор', 1, 1, 2, 'Керівник', 2, 'ТОВ «Зоря Полісся»', '0442345601', '+380671112233', 1, '2024-01-16 10:00:00', '2024-06-03 14:10:00', NULL),
(3, 'Бондаренко Ірина Миколаївна', '001245873', 'Відділ кадрів', '40512396', 'Інспектор з кадрів', 4, 2, 3, 'Підписант', 1, 'ПрАТ «Карпатський млин»', '0322671200', '+380939876543', 0, '2024-02-10 11:00:00', '2024-02-10 11:00:00', NULL),
(4, 'Ткаченко Сергій Васильович', 'МЕ741852', 'Дирекція', '40512396', 'Заступник директора', 3, 2, 4, 'Керівник', 2, 'ПрАТ «Карпатський млин»', '0322671201', '+380504445566', 0, '2024-02-12 08:50:00', '2024-02-12 08:50:00', '2024-09-18 16:25:00'),
(5, 'Мельник Оксана Богданівна', 'КС369258', 'Абонентський відділ', '03346721', 'Провідний економіст', 5, 3, 5, 'Підписант', 1, 'КП «Міськсвітло»', '0612456700', '+380668889900', 0, '2024-03-15 13:20:00', '2024-03-15 13:20:00', NULL),
(6, 'Олійник Наталія Степанівна', 'ВК258147', 'Абонентський відділ', '03346721', 'Начальник відділу', 5, 3, 7, 'Керівник', 2, 'КП «Міськсвітло»', '0612456701', '+380953332211', 1, '2024-04-05 09:30:00', '2024-04-05 09:30:00', NULL);

CREATE TABLE OrgDecreeView (Id INTEGER PRIMARY KEY, OrganizationShortName TEXT, OrgNum INTEGER, JuridicalPersonEGRPOU TEXT, DecreeNumber TEXT,
    DecreeDate TEXT, InureDate TEXT, OrganizationId INTEGER, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OrgDecreeView VALUES
(1, 'ТОВ «Зоря Полісся»', 101, '31245678', '12-к', '2024-01-12 00:00:00', '2024-01-15 00:00:00', 1, '2024-01-12 12:00:00', '2024-01-12 12:00:00', NULL),
(2, 'ТОВ «Зоря Полісся»', 101, '31245678', '47-к', '2024-06-01 00:00:00', '2024-06-03 00:00:00', 1, '2024-06-01 15:00:00', '2024-06-01 15:00:00', NULL),
(3, 'ПрАТ «Карпатський млин»', 102, '40512396', '5/ос', '2024-02-08 00:00:00', '2024-02-12 00:00:00', 2, '2024-02-08 10:00:00', '2024-02-08 10:00:00', NULL),
(4, 'ПрАТ «Карпатський млин»', 102, '40512396', '31/ос', '2024-09-16 00:00:00', '2024-09-18 00:00:00', 2, '2024-09-16 11:00:00', '2024-09-16 11:00:00', '2024-10-01 09:00:00'),
(5, 'КП «Міськсвітло»', 103, '03346721', '8', '2024-03-14 00:00:00', '2024-03-15 00:00:00', 3, '2024-03-14 14:00:00', '2024-03-14 14:00:00', NULL);

CREATE TABLE OrgPositionView (Id INTEGER PRIMARY KEY, PositionName TEXT, OrganizationShortName TEXT, JuridicalPersonEGRPOU TEXT,
    OrgStampEmpowered INTEGER, OrganizationId INTEGER, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OrgPositionView VALUES
(1, 'Директор', 'ТОВ «Зоря Полісся»', '31245678', 1, 1, '2024-01-11 09:00:00', '2024-01-11 09:00:00', NULL),
(2, 'Головний бухгалтер', 'ТОВ «Зоря Полісся»', '31245678', 1, 1, '2024-01-11 09:05:00', '2024-01-11 09:05:00', NULL),
(3, 'Заступник директора', 'ПрАТ «Карпатський млин»', '40512396', 0, 2, '2024-02-07 10:00:00', '2024-02-07 10:00:00', NULL),
(4, 'Інспектор з кадрів', 'ПрАТ «Карпатський млин»', '40512396', NULL, 2, '2024-02-07 10:05:00', '2024-02-07 10:05:00', NULL),
(5, 'Комерційний директор', 'ПрАТ «Карпатський млин»', '40512396', 1, 2, '2024-02-07 10:10:00', '2024-05-20 12:00:00', '2024-05-20 12:00:00'),
(6, 'Начальник відділу', 'КП «Міськсвітло»', '03346721', 0, 3, '2024-03-13 11:00:00', '2024-03-13 11:00:00', NULL);

CREATE TABLE OrgUnitView (Id INTEGER PRIMARY KEY, OrganizationShortName TEXT, ShortName TEXT, EDRPOUCode INTEGER, Level INTEGER,
    ParentShortName TEXT, HeadName TEXT, OrgUnitChildCount INTEGER, OfficialPersonChildCount INTEGER, OrganizationId INTEGER,
    ParentOUId INTEGER, FullName TEXT, OrgNum INTEGER, ProvinceNum INTEGER, DistrictNum INTEGER, HeadId INTEGER, IsReorganizing INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OrgUnitView VALUES
(1, 'ТОВ «Зоря Полісся»', 'Дирекція', 31245678, 1, NULL, 'Коваленко А. І.', 1, 1, 1, NULL, 'Дирекція ТОВ «Зоря Полісся»', 101, 18, 1, 2, 0, '2024-01-11 08:00:00', '2024-01-11 08:00:00', NULL),
(2, 'ТОВ «Зоря Полісся»', 'Бухгалтерія', 31245678, 2, 'Дирекція', 'Шевчук О. П.', 0, 1, 1, 1, 'Бухгалтерія ТОВ «Зоря Полісся»', 101, 18, 1, 1, 0, '2024-01-11 08:10:00', '2024-01-11 08:10:00', NULL),
(3, 'ПрАТ «Карпатський млин»', 'Дирекція', 40512396, 1, NULL, NULL, 1, 0, 2, NULL, 'Дирекція ПрАТ «Карпатський млин»', 102, 46, 3, NULL, 1, '2024-02-07 09:00:00', '2024-09-18 16:30:00', NULL),
(4, 'ПрАТ «Карпатський млин»', 'Відділ кадрів', 40512396, 2, 'Дирекція', 'Бондаренко І. М.', 0, 1, 2, 3, 'Відділ кадрів ПрАТ «Карпатський млин»', 102, 46, 3, 3, 0, '2024-02-07 09:10:00', '2024-02-07 09:10:00', NULL),
(5, 'КП «Міськсвітло»', 'Абонентський відділ', 03346721, 1, NULL, 'Олійник Н. С.', 0, 2, 3, NULL, 'Абонентський відділ КП «Міськсвітло»', 103, 23, 2, 6, 0, '2024-03-13 10:00:00', '2024-03-13 10:00:00', NULL),
(6, 'КП «Міськсвітло»', 'Служба ремонту', 03346721, 1, NULL, NULL, 0, 0, 3, NULL, 'Служба ремонту КП «Міськсвітло»', 103, 23, 2, NULL, 0, '2024-03-13 10:10:00', '2024-08-01 09:00:00', '2024-08-01 09:00:00');

CREATE TABLE OrgRoleFilterView (Id INTEGER PRIMARY KEY, OrganizationShortName TEXT, RoleName TEXT, DecreeNumber TEXT, DecreeDate TEXT,
    OrganizationId INTEGER, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OrgRoleFilterView VALUES
(1, 'ТОВ «Зоря Полісся»', 'Керівник', '12-к', '2024-01-12 00:00:00', 1, '2024-01-12 12:30:00', '2024-01-12 12:30:00', NULL),
(2, 'ТОВ «Зоря Полісся»', 'Підписант', '12-к', '2024-01-12 00:00:00', 1, '2024-01-12 12:35:00', '2024-01-12 12:35:00', NULL),
(3, 'ПрАТ «Карпатський млин»', 'Керівник', '5/ос', '2024-02-08 00:00:00', 2, '2024-02-08 10:30:00', '2024-02-08 10:30:00', '2024-10-01 09:05:00'),
(4, 'КП «Міськсвітло»', 'Підписант', '8', '2024-03-14 00:00:00', 3, '2024-03-14 14:30:00', '2024-03-14 14:30:00', NULL);

CREATE TABLE OrganizationView (Id INTEGER PRIMARY KEY, ShortName TEXT, JuridicalPersonEGRPOU TEXT, HeadName TEXT, JPDedicated INTEGER,
    OrgUnitChildCount INTEGER, OfficialPersonChildCount INTEGER, OrgNum INTEGER, MaxOULevel INTEGER, HeadId INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OrganizationView VALUES
(1, 'ТОВ «Зоря Полісся»', '31245678', 'Коваленко Андрій Іванович', 1, 2, 2, 101, 2, 2, '2024-01-10 08:00:00', '2024-01-10 08:00:00', NULL),
(2, 'ПрАТ «Карпатський млин»', '40512396', NULL, 1, 2, 1, 102, 2, NULL, '2024-02-06 09:00:00', '2024-09-18 16:30:00', NULL),
(3, 'КП «Міськсвітло»', '03346721', 'Олійник Наталія Степанівна', 0, 1, 2, 103, 1, 6, '2024-03-12 10:00:00', '2024-03-12 10:00:00', NULL),
(4, 'ТОВ «Степова нива»', '38817452', NULL, 0, 0, 0, 104, 0, NULL, '2024-04-20 11:00:00', '2024-07-15 15:00:00', '2024-07-15 15:00:00');

CREATE TABLE PkiEndEntityView (Id INTEGER PRIMARY KEY, EntityStateName TEXT, EntityTypeName TEXT, RegistryNum BLOB, OfficialRoleId INTEGER,
    OrgPositionName TEXT, OfficialRoleName TEXT, OrgUnitName TEXT, OrganizationName TEXT, PhysicFullName TEXT, BaseEntityId INTEGER,
    OrgUnitId INTEGER, OrgPositionId INTEGER, OrganizationId INTEGER, PhysicalPersonId INTEGER, EndEntityTypeId INTEGER, VTokenOwnerUid TEXT,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO PkiEndEntityView VALUES
(1, 'Активний', 'Посадова особа', X'0000000000BC614E', 1, 'Головний бухгалтер', 'Підписант', 'Бухгалтерія', 'ТОВ «Зоря Полісся»', 'Шевчук Олена Петрівна', 1, 2, 2, 1, 1, 2, NULL, '2024-01-20 10:00:00', '2024-01-20 10:00:00', NULL),
(2, 'Активний', 'Посадова особа', X'0000000000BC614F', 2, 'Директор', 'Керівник', 'Дирекція', 'ТОВ «Зоря Полісся»', 'Коваленко Андрій Іванович', 2, 1, 1, 1, 2, 2, 'a3f1c2d4-5b6e-4f70-8a9b-0c1d2e3f4a5b', '2024-01-21 11:00:00', '2024-06-03 14:20:00', NULL),
(3, 'Активний', 'Фізична особа', X'0000000000BC6150', NULL, NULL, NULL, NULL, NULL, 'Бондаренко Ірина Миколаївна', 3, NULL, NULL, NULL, 3, 1, NULL, '2024-02-15 09:30:00', '2024-02-15 09:30:00', NULL),
(4, 'Заблокований', 'Посадова особа', X'0000000000BC6151', 2, 'Заступник директора', 'Керівник', 'Дирекція', 'ПрАТ «Карпатський млин»', 'Ткаченко Сергій Васильович', 4, 3, 3, 2, 4, 2, NULL, '2024-02-20 12:00:00', '2024-09-18 16:40:00', '2024-09-18 16:40:00'),
(5, 'Активний', 'Посадова особа', X'0000000000BC6152', 1, 'Провідний економіст', 'Підписант', 'Абонентський відділ', 'КП «Міськсвітло»', 'Мельник Оксана Богданівна', 5, 5, NULL, 3, 5, 2, NULL, '2024-03-18 14:00:00', '2024-03-18 14:00:00', NULL);

CREATE TABLE KeysDeviceView (Id INTEGER PRIMARY KEY, KeysDeviceTypeName TEXT, KeysDeviceModelName TEXT, ProductRegNumber TEXT, Issued TEXT,
    OwnKeysDevice INTEGER, KeysDeviceStateName TEXT, PhysicHolderId INTEGER, PhysicFullName TEXT, PassportSN TEXT, PersonRegNum INTEGER,
    RAOfficeId INTEGER, RAIdNumber INTEGER, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO KeysDeviceView VALUES
(1, 'Токен', 'Кристал-1', '000100020003', '2024-01-22 10:00:00', 0, 'Видано', 1, 'Шевчук Олена Петрівна', 'СН123456', 12345678, 1, 101, '2024-01-05 09:00:00', '2024-01-22 10:00:00', NULL),
(2, 'Токен', 'Кристал-1', '000100020004', '2024-01-23 11:00:00', 0, 'Видано', 2, 'Коваленко Андрій Іванович', 'КВ654321', 12345679, 1, 101, '2024-01-05 09:05:00', '2024-01-23 11:00:00', NULL),
(3, 'Смарт-карта', 'Алмаз-К', '000200010001', NULL, 0, 'На складі', NULL, NULL, NULL, NULL, 2, 102, '2024-02-01 08:00:00', '2024-02-01 08:00:00', NULL),
(4, 'Токен', 'Кристал-2', '000300050007', '2024-02-21 12:00:00', 1, 'Вилучено', 4, 'Ткаченко Сергій Васильович', 'МЕ741852', 12345681, 2, 102, '2024-02-01 08:10:00', '2024-09-18 16:45:00', '2024-09-18 16:45:00'),
(5, 'Смарт-карта', 'Алмаз-К', '000200010002', '2024-03-19 15:00:00', 0, 'Видано', 5, 'Мельник Оксана Богданівна', 'КС369258', 12345682, 3, 103, '2024-03-01 09:00:00', '2024-03-19 15:00:00', NULL);

CREATE TABLE DeferredStaffJobView (Id INTEGER PRIMARY KEY, StaffActiontName TEXT, PhysicalPersonName TEXT, OrganizationShortName TEXT,
    OrgUnitShortName TEXT, PositionName TEXT, InureDate TEXT, DecreeNumber TEXT, DecreeDate TEXT, StaffJobStatusId INTEGER, StatusName TEXT,
    PhysicalPersonId INTEGER, OrganizationId INTEGER, OrgUnitId INTEGER, OrgPositionId INTEGER, OfficialRoleId INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO DeferredStaffJobView VALUES
(1, 'Призначення', 'Шевчук Олена Петрівна', 'ТОВ «Зоря Полісся»', 'Бухгалтерія', 'Головний бухгалтер', '2024-01-15 00:00:00', '12-к', '2024-01-12 00:00:00', 2, 'Виконано', 1, 1, 2, 2, 1, '2024-01-12 12:10:00', '2024-01-15 00:05:00', NULL),
(2, 'Переведення', 'Коваленко Андрій Іванович', 'ТОВ «Зоря Полісся»', 'Дирекція', 'Директор', '2024-06-03 00:00:00', '47-к', '2024-06-01 00:00:00', 2, 'Виконано', 2, 1, 1, 1, 2, '2024-06-01 15:10:00', '2024-06-03 00:05:00', NULL),
(3, 'Звільнення', 'Ткаченко Сергій Васильович', 'ПрАТ «Карпатський млин»', 'Дирекція', 'Заступник директора', '2024-09-18 00:00:00', '31/ос', '2024-09-16 00:00:00', 3, 'Скасовано', 4, 2, 3, 3, NULL, '2024-09-16 11:10:00', '2024-10-01 09:10:00', '2024-10-01 09:10:00'),
(4, 'Призначення', 'Мороз Богдан Павлович', 'КП «Міськсвітло»', 'Абонентський відділ', 'Начальник відділу', '2025-03-01 00:00:00', '15', '2025-02-20 00:00:00', 1, 'Очікує', 12, 3, 5, 6, 2, '2025-02-20 10:00:00', '2025-02-20 10:00:00', NULL);

CREATE TABLE CertLinkView (Id INTEGER PRIMARY KEY, Name TEXT, RegistryNum BLOB, CertSerialNum BLOB, KeyValidFrom TEXT, KeyValidBefore TEXT,
    CertValidFrom TEXT, CertValidBefore TEXT, Issued TEXT, Blocked TEXT, Revoked TEXT, BlockCount INTEGER, IsSignCert INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO CertLinkView VALUES
(1, 'Шевчук Олена Петрівна', X'0000000000BC614E', X'3A1F0001', '2024-01-20 10:05:00', '2026-01-20 10:05:00', '2024-01-20 10:05:00', '2026-01-20 10:05:00', '2024-01-22 10:00:00', NULL, NULL, 0, 1, '2024-01-20 10:05:00', '2024-01-22 10:00:00', NULL),
(2, 'Коваленко Андрій Іванович', X'0000000000BC614F', X'3A1F0002', '2024-01-21 11:05:00', '2026-01-21 11:05:00', '2024-01-21 11:05:00', '2026-01-21 11:05:00', '2024-01-23 11:00:00', NULL, NULL, 0, 1, '2024-01-21 11:05:00', '2024-01-23 11:00:00', NULL),
(3, 'Коваленко Андрій Іванович', X'0000000000BC614F', X'3A1F0003', '2024-01-21 11:05:00', '2026-01-21 11:05:00', '2024-01-21 11:05:00', '2026-01-21 11:05:00', '2024-01-23 11:00:00', NULL, NULL, 0, 0, '2024-01-21 11:06:00', '2024-01-23 11:00:00', NULL),
(4, 'Ткаченко Сергій Васильович', X'0000000000BC6151', X'3A1F0004', '2024-02-20 12:05:00', '2026-02-20 12:05:00', '2024-02-20 12:05:00', '2026-02-20 12:05:00', '2024-02-21 12:00:00', '2024-09-18 16:40:00', '2024-09-18 16:50:00', 1, 1, '2024-02-20 12:05:00', '2024-09-18 16:50:00', '2024-09-18 16:50:00');

CREATE TABLE CAActionsHistoryView (Id INTEGER PRIMARY KEY, CertActionTypeName TEXT, CertActionReasonName TEXT, PkiEndEntityName TEXT,
    RegistryNum BLOB, CertSerialNum BLOB, ProductRegNumber TEXT, Requested TEXT, Executed TEXT, ActionResult INTEGER, PkiEndEntityId INTEGER,
    CertActionTypeId INTEGER, CertActionReasonId INTEGER, IsSignCert INTEGER, Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO CAActionsHistoryView VALUES
(1, 'Випуск', 'Первинна реєстрація', 'Шевчук Олена Петрівна', X'0000000000BC614E', X'3A1F0001', '000100020003', '2024-01-20 10:00:00', '2024-01-20 10:05:00', 0, 1, 1, 1, 1, '2024-01-20 10:00:00', '2024-01-20 10:05:00', NULL),
(2, 'Випуск', 'Первинна реєстрація', 'Коваленко Андрій Іванович', X'0000000000BC614F', X'3A1F0002', '000100020004', '2024-01-21 11:00:00', '2024-01-21 11:05:00', 0, 2, 1, 1, 1, '2024-01-21 11:00:00', '2024-01-21 11:05:00', NULL),
(3, 'Блокування', 'Звільнення з посади', 'Ткаченко Сергій Васильович', X'0000000000BC6151', X'3A1F0004', '000300050007', '2024-09-18 16:35:00', '2024-09-18 16:40:00', 0, 4, 2, 3, 1, '2024-09-18 16:35:00', '2024-09-18 16:40:00', NULL),
(4, 'Скасування', 'Звільнення з посади', 'Ткаченко Сергій Васильович', X'0000000000BC6151', X'3A1F0004', '000300050007', '2024-09-18 16:45:00', '2024-09-18 16:50:00', 0, 4, 3, 3, 1, '2024-09-18 16:45:00', '2024-09-18 16:50:00', NULL),
(5, 'Випуск', 'Заміна ключа', 'Мельник Оксана Богданівна', X'0000000000BC6152', NULL, '000200010002', '2024-03-18 14:00:00', NULL, NULL, 5, 1, 2, NULL, '2024-03-18 14:00:00', '2024-03-19 09:00:00', '2024-03-19 09:00:00');

CREATE TABLE OperatorView (Id INTEGER PRIMARY KEY, Login TEXT, FullName TEXT, Supervisor INTEGER, Robot INTEGER, IsLogonEnabled INTEGER,
    OfficeName TEXT, PhysicalPersonId INTEGER, RAOfficeId INTEGER, GrantedRoles INTEGER, LocalOnlyRoles INTEGER, DirectPhone TEXT,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO OperatorView VALUES
(1, 'supervisor', 'Руденко Марія Андріївна', 1, 0, 1, 'Центральний офіс реєстрації', 9, 1, 1, 0, '0442001001', '2024-01-02 09:00:00', '2024-01-02 09:00:00', NULL),
(2, 'operator', 'Савченко Віктор Григорович', 0, 0, 1, 'Центральний офіс реєстрації', 10, 1, 16, 0, '0442001002', '2024-01-03 09:00:00', '2024-05-10 10:00:00', NULL),
(3, 'import-robot', 'Робот імпорту', 0, 1, 1, 'Львівський офіс реєстрації', 0, 2, 128, 0, NULL, '2024-02-01 07:00:00', '2024-02-01 07:00:00', NULL),
(4, 'petrenko', 'Петренко Юлія Олександрівна', 0, 0, 0, 'Запорізький офіс реєстрації', 11, 3, 16, 0, '0612002003', '2024-07-02 10:00:00', '2024-12-20 09:50:00', '2024-12-20 09:50:00');

CREATE TABLE RAOfficeView (Id INTEGER PRIMARY KEY, OfficeName TEXT, Province TEXT, LocalityName TEXT, OwnClientsOnly INTEGER, IDNumber INTEGER,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT);
INSERT INTO RAOfficeView VALUES
(1, 'Центральний офіс реєстрації', 'Київська', 'Київ', 0, 101, '2024-01-02 08:00:00', '2024-01-02 08:00:00', NULL),
(2, 'Львівський офіс реєстрації', 'Львівська', 'Львів', 0, 102, '2024-01-02 08:10:00', '2024-01-02 08:10:00', NULL),
(3, 'Запорізький офіс реєстрації', 'Запорізька', 'Запоріжжя', 1, 103, '2024-01-02 08:20:00', '2024-03-01 12:00:00', NULL),
(4, 'Полтавський офіс реєстрації', 'Полтавська', 'Полтава', 1, 104, '2024-02-15 09:00:00', '2024-11-30 17:00:00', '2024-11-30 17:00:00');
