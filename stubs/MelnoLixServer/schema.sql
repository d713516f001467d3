-- Stand-in for the CRM service's database: schema and seed data of its SQLite database, run at each start.
-- One table per view or entity the stand-in serves, its columns named as the model's [Bind]
-- fields (ModelViewFactory reads rows by those names); dates as text 'yyyy-MM-dd HH:mm:ss'.
-- Each table is followed by its seed rows.

-- Operators of the service, one per valid operator certificate of stubs/pki (e-mail, passport and serial as in
-- ca.db). Sign-in finds the row by the three, and checks the AuthDigest against PasswordHash =
-- SHA1(UTF-16LE(password) + PasswordSalt). GrantedRoles: bit (OpRole - 1) per granted role. A password older
-- than ConfigOptions.PasswordTimeout days (PwdUpdated) signs in for a password change only, as PwdChangeOnly does.
CREATE TABLE Operator (OperatorId INTEGER PRIMARY KEY, Login TEXT NOT NULL, PhysicalPersonId INTEGER NOT NULL, Email TEXT,
    DirectPhone TEXT, Supervisor INTEGER NOT NULL, IsLogonEnabled INTEGER NOT NULL, RAOfficeId INTEGER NOT NULL, CertLinkId INTEGER,
    GrantedRoles INTEGER, LocalOnlyRoles INTEGER, NextCertLinkId INTEGER, Robot INTEGER NOT NULL,
    Created TEXT NOT NULL, Updated TEXT NOT NULL, Deleted TEXT,
    Passport TEXT NOT NULL, CertSerialNum TEXT NOT NULL, PasswordSalt BLOB NOT NULL, PasswordHash BLOB NOT NULL,
    PwdChangeOnly INTEGER NOT NULL, PwdWasReset INTEGER NOT NULL, PwdUpdated TEXT NOT NULL, PwdUpdatesCtr INTEGER NOT NULL,
    LastLogin TEXT);
CREATE INDEX Operator_Email ON Operator (Email);
INSERT INTO Operator VALUES
(1, 'supervisor', 9, 'supervisor@crm.example', '0442001001', 1, 1, 1, 1, 1, 0, NULL, 0,
    '2024-01-02 09:00:00', '2024-01-02 09:00:00', NULL, 'AB654321', '1003',
    X'15858BC543A9E7A4316F5F26F1FC659D', X'7DA535C815ADF179F3A5367D7818B850CE9105F8', 0, 0, datetime('now', '-60 days'), 1, NULL),
(2, 'operator', 10, 'operator@crm.example', '0442001002', 0, 1, 1, 2, 16, 0, NULL, 0,
    '2024-01-03 09:00:00', '2024-05-10 10:00:00', NULL, 'AB123456', '1002',
    X'E354AA86A63E0858F8A89ECD2CE56609', X'BB5FAA451C802F2D8BB353A97996475914593015', 0, 0, datetime('now', '-10 days'), 1, NULL);

-- The service's ConfigOptions, one row per property, the value as its invariant text. Timeouts: TwoStepTransactTimeout
-- in seconds (the time allowed for each sign-in step), SessionTimeout in minutes of inactivity, PasswordTimeout in days.
CREATE TABLE ConfigOptions (Name TEXT PRIMARY KEY, Value TEXT);
INSERT INTO ConfigOptions VALUES
('TwoStepTransactTimeout', '60'), ('SessionTimeout', '30'), ('InactivityTimeout', '15'), ('PasswordTimeout', '90'),
('MaxAllowAuthAttempts', '5'), ('MinPasswordLength', '8'), ('MinPasswordStrength', '2'), ('CheckNewPasswordDiff', 'True'),
('ResetPasswordAutoGen', 'False'), ('VerifySignatureOnUpdate', 'False'), ('AllowSimplePasswordLogin', 'False'),
('CertExpirationReminderDays', '14'), ('FilterLanguages', 'uk,en'), ('IsSuperAuthFailsLimited', 'False'),
('DefaultEmailAddressDomain', 'crm.example'), ('AutoGenPwdInTwoCases', 'False'), ('AcceptableTimeDiff', '5'),
('HidePassportDRFOScansTab', 'False'), ('ShowPassportDRFOScansToSuper', 'True'), ('HidePhotoSignScansTab', 'False'),
('ShowPhotoSignScansToSuper', 'True');

-- Versions of the system's parts (GetDBVersion gives DBVersion).
CREATE TABLE SysInfo (ParamId INTEGER PRIMARY KEY, Name TEXT NOT NULL, Value TEXT, Updated TEXT NOT NULL);
INSERT INTO SysInfo VALUES
(1, 'DBVersion', '5.2.0.14', '2024-01-02 08:00:00'),
(2, 'DBSchemaRevision', '214', '2024-01-02 08:00:00');

-- Official roles and the credentials each is granted (Extension > Roles credentials).
CREATE TABLE OfficialRole (OfficialRoleId INTEGER PRIMARY KEY, Code TEXT NOT NULL, RoleName TEXT NOT NULL, Description TEXT);
INSERT INTO OfficialRole VALUES
(1, 'SIGNER', 'Підписант', 'Підписує документи організації'),
(2, 'HEAD', 'Керівник', 'Керівник організації або підрозділу'),
(3, 'CLERK', 'Діловод', 'Готує документи і заявки');
CREATE TABLE Credential (CredentialId INTEGER PRIMARY KEY, Code INTEGER NOT NULL, CredentialName TEXT NOT NULL, Description TEXT);
INSERT INTO Credential VALUES
(1, 101, 'Підпис документів', 'Накладає підпис на документи організації'),
(2, 102, 'Заявка на сертифікат', 'Подає заявки на видачу сертифікатів'),
(3, 103, 'Блокування сертифіката', 'Блокує і розблоковує сертифікати працівників'),
(4, 104, 'Використання печатки', 'Засвідчує документи печаткою організації'),
(5, 105, 'Перегляд реєстру', 'Переглядає записи реєстру організації');
CREATE TABLE OfficialRoleCredential (OfficialRoleId INTEGER NOT NULL, CredentialId INTEGER NOT NULL,
    PRIMARY KEY (OfficialRoleId, CredentialId));
INSERT INTO OfficialRoleCredential VALUES (1, 1), (1, 5), (2, 1), (2, 2), (2, 3), (2, 4), (2, 5), (3, 2), (3, 5);

-- Database maintenance (Extension > DB maintenance). The registry is the tree of jobs the client shows: a code with
-- low byte 0 is a group. Each job runs its command on this database, logs the run in MaintenanceJobLog and
-- CommonMaintenanceLog, and records the outcome in its row; dates and times of runs are integers yyyyMMdd and HHmmss.
CREATE TABLE MaintenanceJobRegistry (JobCode INTEGER PRIMARY KEY, DisplayNameInGroup TEXT NOT NULL, FullDisplayName TEXT NOT NULL,
    JobName TEXT);
INSERT INTO MaintenanceJobRegistry VALUES
(256, 'База даних', 'База даних', NULL),
(257, 'Стиснення файлу', 'База даних: стиснення файлу (VACUUM)', 'CRM.Vacuum'),
(258, 'Оновлення статистики', 'База даних: оновлення статистики (ANALYZE)', 'CRM.Analyze'),
(259, 'Перебудова індексів', 'База даних: перебудова індексів (REINDEX)', 'CRM.Reindex'),
(512, 'Журнали', 'Журнали', NULL),
(513, 'Очищення журналів', 'Журнали: видалення записів, старших за 30 днів', 'CRM.PurgeLogs');
CREATE TABLE MaintenanceJob (job_id TEXT PRIMARY KEY, originating_server TEXT, name TEXT NOT NULL UNIQUE, enabled INTEGER NOT NULL,
    description TEXT, start_step_id INTEGER, category TEXT, owner TEXT, notify_level_eventlog INTEGER, notify_level_email INTEGER,
    notify_level_netsend INTEGER, notify_level_page INTEGER, notify_email_operator TEXT, notify_netsend_operator TEXT,
    notify_page_operator TEXT, delete_level INTEGER, date_created TEXT, date_modified TEXT, version_number INTEGER,
    last_run_date INTEGER, last_run_time INTEGER, last_run_outcome INTEGER, next_run_date INTEGER, next_run_time INTEGER,
    next_run_schedule_id INTEGER, current_execution_status INTEGER, current_execution_step TEXT, current_retry_attempt INTEGER,
    has_step INTEGER, has_schedule INTEGER, has_target INTEGER, type INTEGER, command TEXT NOT NULL);
INSERT INTO MaintenanceJob VALUES
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b001', 'CRM', 'CRM.Vacuum', 1, 'Перебудовує файл бази даних і звільняє порожні сторінки',
    1, 'Обслуговування', 'supervisor', 2, 0, 0, 0, NULL, NULL, NULL, 0, '2024-01-02 08:00:00', '2024-01-02 08:00:00', 1,
    CAST(strftime('%Y%m%d', 'now', '-40 days') AS INTEGER), 20000, 1, 0, 0, 1, 4, '0 (невідомо)', 0, 1, 1, 1, 1, 'VACUUM'),
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b002', 'CRM', 'CRM.Analyze', 1, 'Збирає статистику таблиць та індексів для планувальника запитів',
    1, 'Обслуговування', 'supervisor', 2, 0, 0, 0, NULL, NULL, NULL, 0, '2024-01-02 08:00:00', '2024-01-02 08:00:00', 1,
    CAST(strftime('%Y%m%d', 'now', '-1 days') AS INTEGER), 30000, 1, 0, 0, 2, 4, '0 (невідомо)', 0, 1, 1, 1, 1, 'ANALYZE'),
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b003', 'CRM', 'CRM.Reindex', 0, 'Перебудовує всі індекси бази даних',
    1, 'Обслуговування', 'supervisor', 2, 0, 0, 0, NULL, NULL, NULL, 0, '2024-01-02 08:00:00', '2024-01-02 08:00:00', 1,
    0, 0, 5, 0, 0, 3, 4, '0 (невідомо)', 0, 1, 1, 1, 1, 'REINDEX'),
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b004', 'CRM', 'CRM.PurgeLogs', 1, 'Видаляє записи журналів обслуговування, старші за 30 днів',
    1, 'Обслуговування', 'supervisor', 2, 0, 0, 0, NULL, NULL, NULL, 0, '2024-01-02 08:00:00', '2024-01-02 08:00:00', 1,
    0, 0, 5, 0, 0, 4, 4, '0 (невідомо)', 0, 1, 1, 1, 1,
    'DELETE FROM MaintenanceJobLog WHERE run_date < CAST(strftime(''%Y%m%d'', ''now'', ''-30 days'') AS INTEGER);
     DELETE FROM CommonMaintenanceLog WHERE StartTime < datetime(''now'', ''-30 days'')');
CREATE TABLE MaintenanceJobSchedule (schedule_id INTEGER PRIMARY KEY, job_id TEXT NOT NULL, schedule_name TEXT NOT NULL,
    enabled INTEGER NOT NULL, freq_type INTEGER, freq_interval INTEGER, freq_subday_type INTEGER, freq_subday_interval INTEGER,
    freq_relative_interval INTEGER, freq_recurrence_factor INTEGER, active_start_date INTEGER, active_end_date INTEGER,
    active_start_time INTEGER, active_end_time INTEGER, date_created TEXT, schedule_description TEXT, next_run_date INTEGER,
    next_run_time INTEGER, schedule_uid TEXT, job_count INTEGER);
INSERT INTO MaintenanceJobSchedule VALUES
(1, '6f1c2a10-0b57-4c1e-9a61-2d3f40a1b001', 'Щонеділі о 02:00', 1, 8, 1, 1, 0, 0, 1, 20240102, 99991231, 20000, 235959,
    '2024-01-02 08:00:00', 'Щотижня в неділю о 02:00', 0, 0, '0c9e7d20-3a41-4b8e-8f2a-5e6d70c1a001', 1),
(2, '6f1c2a10-0b57-4c1e-9a61-2d3f40a1b002', 'Щодня о 03:00', 1, 4, 1, 1, 0, 0, 0, 20240102, 99991231, 30000, 235959,
    '2024-01-02 08:00:00', 'Щодня о 03:00', 0, 0, '0c9e7d20-3a41-4b8e-8f2a-5e6d70c1a002', 1),
(3, '6f1c2a10-0b57-4c1e-9a61-2d3f40a1b003', 'Першого числа місяця о 04:00', 1, 16, 1, 1, 0, 0, 1, 20240102, 99991231, 40000,
    235959, '2024-01-02 08:00:00', 'Щомісяця 1-го числа о 04:00', 0, 0, '0c9e7d20-3a41-4b8e-8f2a-5e6d70c1a003', 1),
(4, '6f1c2a10-0b57-4c1e-9a61-2d3f40a1b004', 'Щодня о 01:00', 1, 4, 1, 1, 0, 0, 0, 20240102, 99991231, 10000, 235959,
    '2024-01-02 08:00:00', 'Щодня о 01:00', 0, 0, '0c9e7d20-3a41-4b8e-8f2a-5e6d70c1a004', 1);
CREATE TABLE MaintenanceJobLog (instance_id INTEGER PRIMARY KEY, job_id TEXT NOT NULL, job_name TEXT NOT NULL, step_name TEXT,
    sql_message_id INTEGER, sql_severity INTEGER, message TEXT, run_status INTEGER, run_date INTEGER, run_time INTEGER,
    run_duration INTEGER, server TEXT);
CREATE INDEX MaintenanceJobLog_job_name ON MaintenanceJobLog (job_name);
INSERT INTO MaintenanceJobLog (job_id, job_name, step_name, sql_message_id, sql_severity, message, run_status, run_date, run_time,
    run_duration, server) VALUES
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b002', 'CRM.Analyze', 'Оновлення статистики', 0, 0, 'Завдання виконано.', 1,
    CAST(strftime('%Y%m%d', 'now', '-45 days') AS INTEGER), 30000, 1, 'CRM'),
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b001', 'CRM.Vacuum', 'Стиснення файлу', 0, 0, 'Завдання виконано.', 1,
    CAST(strftime('%Y%m%d', 'now', '-40 days') AS INTEGER), 20000, 2, 'CRM'),
('6f1c2a10-0b57-4c1e-9a61-2d3f40a1b002', 'CRM.Analyze', 'Оновлення статистики', 0, 0, 'Завдання виконано.', 1,
    CAST(strftime('%Y%m%d', 'now', '-1 days') AS INTEGER), 30000, 1, 'CRM');
CREATE TABLE CommonMaintenanceLog (ID INTEGER PRIMARY KEY, CommandType TEXT NOT NULL, StartTime TEXT NOT NULL, EndTime TEXT,
    ErrorNumber INTEGER, ErrorMessage TEXT);
INSERT INTO CommonMaintenanceLog (CommandType, StartTime, EndTime, ErrorNumber, ErrorMessage) VALUES
('ANALYZE', datetime('now', '-45 days', 'start of day', '+3 hours'), datetime('now', '-45 days', 'start of day', '+3 hours', '+1 seconds'), NULL, NULL),
('VACUUM', datetime('now', '-40 days', 'start of day', '+2 hours'), datetime('now', '-40 days', 'start of day', '+2 hours', '+2 seconds'), NULL, NULL),
('ANALYZE', datetime('now', '-1 days', 'start of day', '+3 hours'), datetime('now', '-1 days', 'start of day', '+3 hours', '+1 seconds'), NULL, NULL);
