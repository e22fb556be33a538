-- Demo data for the domain EXAMPLE / example.local, matching the directory seed of the
-- stand-in directory (stubs/directory/seed.ldif). Addresses are data only.

SET NAMES utf8mb4;

INSERT INTO AdminConfigurations (FieldName, FieldValue) VALUES
	('TZSync', '0'),
	('ClientPreconnectCheck', '1'),
	('CommPort', '47777'),
	('SyncRetryTime', '5'),
	('SyncRetryCount', '3'),
	-- LDAP settings (ldapRoles, BackgroundSearch): LDAPLevel 0 searches the containers below on
	-- LDAPServer; ReferralSearch 0 chases no referrals.
	('LDAPLevel', '0'),
	('ReferralSearch', '0'),
	('LDAPServer', '127.0.0.1'),
	('LDAPEntry', 'DC=example,DC=local'),
	('LDAPPageSize', '100'),
	('LDAPTimeLimit', '30'),
	('Organization', 'OU=Staff'),
	('Group', 'OU=Groups'),
	('User', 'OU=Staff');

INSERT INTO WebConfig (ConfigName, ConfigLCID, Value) VALUES
	('EnableWebClient', 0, '1'),
	('RememberUserInfo', 0, '1'),
	('AutoDisconnectOnSCEject', 0, '1'),
	('AutoConnectOnSCInsert', 0, '0'),
	('motd', 1033, 'Welcome to the EXAMPLE remote desktops.'),
	('motd', 1041, 'EXAMPLE リモート デスクトップへようこそ。');

-- Office: the user may override every element. Engineering: no override, a start program.
-- Lab: only display and sound may be overridden.
INSERT INTO Policies (PolicyID, PolicyName, OverrideBits, NoOverride, DisplayAnimation, DisplayFullDrag, DisplayTheme,
	DisplayWallpaper, DisplayConnBar, CacheBitmaps, ScreenDepth, FullScreen, SmartSizing, ResolutionX, ResolutionY,
	EnableCompression, AutoReconnect, RedirectPrinters, RedirectPorts, RedirectDrives, RedirectSmartcards,
	SoundLocation, KeysLocation, RunExec, RunDirectory) VALUES
	(1, 'Office',      131071, 0, 1, 1, 1, 1, 0, 1,  8, 0, 1, 1024,  768, 1, 1, 1, 1, 1, 1, 1, 2, '', ''),
	(2, 'Engineering',      0, 1, 1, 1, 1, 1, 0, 1,  8, 0, 1, 1024,  768, 1, 1, 1, 1, 1, 1, 1, 2, 'C:\\Tools\\cad.exe', 'C:\\Work'),
	(3, 'Lab',          16512, 0, 0, 0, 0, 0, 1, 1, 16, 1, 0, 1280, 1024, 0, 0, 0, 0, 0, 0, 0, 0, '', '');

INSERT INTO Roles (RID, REXT, IsPublic, RoleType, PolicyID) VALUES
	('Office', 'Office desktops', 1, 0, 1),
	('Engineering', 'Engineering workstations', 1, 0, 2),
	('Lab', 'Lab machines', 0, 0, 3),
	('Administrator', 'Broker administrators', 0, 1, NULL);

INSERT INTO RoleMembers (RID, MemberID, MemberType) VALUES
	('Office', 'DAE Office', 1),
	('Engineering', 'DAE Engineering', 1),
	('Lab', 'DAE Lab', 1),
	('Administrator', 'Domain Admins', 1);

-- Registered resources: two free Office desktops, one Engineering workstation whose address is
-- picked from its AddressList by the client network, and a Lab machine that is shut down.
INSERT INTO Resources (ResourceID, ResourceName, Hostname, Port, UseHostname, Address, DetectNetwork, ClientNet, ClientMask,
	AddressList, Online, LastEvent, LastReason, LastSeen, RegAgent, RegLCID) VALUES
	('ws-office-1', 'ws-office-1', 'ws-office-1.example.local', 3389, 0, '127.0.0.11', 0, NULL, NULL, '127.0.0.11', 1, 1, 1, '2026-01-05 08:00:00', 'demo', 1033),
	('ws-office-2', 'ws-office-2', 'ws-office-2.example.local', 3389, 0, '127.0.0.12', 0, NULL, NULL, '127.0.0.12', 1, 1, 1, '2026-01-05 08:01:00', 'demo', 1033),
	('ws-eng-1', 'ws-eng-1', 'ws-eng-1.example.local', 3390, 0, '127.0.0.21', 1, '127.0.0.0', '255.0.0.0', '192.0.2.21 127.0.0.21', 1, 1, 1, '2026-01-05 08:02:00', 'demo', 1033),
	('ws-lab-1', 'ws-lab-1', 'ws-lab-1.example.local', 3389, 0, '127.0.0.31', 0, NULL, NULL, '127.0.0.31', 0, 2, 1, '2026-01-05 08:03:00', 'demo', 1033);

INSERT INTO ResourceRoles (ResourceID, RID) VALUES
	('ws-office-1', 'Office'),
	('ws-office-2', 'Office'),
	('ws-eng-1', 'Engineering'),
	('ws-lab-1', 'Lab');
