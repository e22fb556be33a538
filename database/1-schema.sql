-- The product's database (MariaDB dialect): tables read and written by the stored procedures in
-- 2-procedures.sql. Loaded in file-name order into database `dae`; each load starts from scratch.

DROP TABLE IF EXISTS AdminConfigurations, WebConfig, Policies, Roles, RoleMembers, Resources,
	ResourceRoles, AuditLog;

-- Service settings by name (TZSync, ClientPreconnectCheck, CommPort, the LDAP settings, the
-- resync timing), read by usp_Dae_SearchAdminConfigs, usp_Dae_getSyncInfo and text SQL.
CREATE TABLE AdminConfigurations (
	FieldName	VARCHAR(64) NOT NULL PRIMARY KEY,
	FieldValue	VARCHAR(255) NULL
);

-- Web client settings per language; ConfigLCID 0 holds a value for every language.
CREATE TABLE WebConfig (
	ConfigName	VARCHAR(64) NOT NULL,
	ConfigLCID	INT NOT NULL,
	Value		VARCHAR(1024) NULL,
	PRIMARY KEY (ConfigName, ConfigLCID)
);

-- Remote desktop policy of a role; OverrideBits holds the OverrideBits flags the user may
-- override, NoOverride forbids any user override.
CREATE TABLE Policies (
	PolicyID		INT NOT NULL PRIMARY KEY,
	PolicyName		VARCHAR(64) NOT NULL,
	OverrideBits		INT NOT NULL DEFAULT 0,
	NoOverride		BOOLEAN NOT NULL DEFAULT 0,
	DisplayAnimation	INT NOT NULL DEFAULT 0,
	DisplayFullDrag		INT NOT NULL DEFAULT 0,
	DisplayTheme		INT NOT NULL DEFAULT 0,
	DisplayWallpaper	INT NOT NULL DEFAULT 0,
	DisplayConnBar		INT NOT NULL DEFAULT 1,
	CacheBitmaps		INT NOT NULL DEFAULT 1,
	ScreenDepth		INT NOT NULL DEFAULT 16,
	FullScreen		INT NOT NULL DEFAULT 1,
	SmartSizing		INT NOT NULL DEFAULT 0,
	ResolutionX		INT NOT NULL DEFAULT 0,
	ResolutionY		INT NOT NULL DEFAULT 0,
	EnableCompression	INT NOT NULL DEFAULT 1,
	AutoReconnect		INT NOT NULL DEFAULT 1,
	RedirectPrinters	INT NOT NULL DEFAULT 0,
	RedirectPorts		INT NOT NULL DEFAULT 0,
	RedirectDrives		INT NOT NULL DEFAULT 0,
	RedirectSmartcards	INT NOT NULL DEFAULT 0,
	SoundLocation		INT NOT NULL DEFAULT 0,
	KeysLocation		INT NOT NULL DEFAULT 0,
	RunExec			VARCHAR(255) NULL,
	RunDirectory		VARCHAR(255) NULL
);

-- Roles: RoleType 0 is a desktop role, 1 an administrative one; IsPublic is shown in role lists.
CREATE TABLE Roles (
	RID		VARCHAR(64) NOT NULL PRIMARY KEY,
	REXT		VARCHAR(255) NULL,
	IsPublic	INT NOT NULL DEFAULT 1,
	RoleType	INT NOT NULL DEFAULT 0,
	PolicyID	INT NULL
);

-- Members of a role: a directory group or OU name (MemberType 1, 2) or one user (MemberType 0,
-- written as DOMAIN:USER or as the principal name).
CREATE TABLE RoleMembers (
	RID		VARCHAR(64) NOT NULL,
	MemberID	VARCHAR(255) NOT NULL,
	MemberType	INT NOT NULL DEFAULT 1,
	PRIMARY KEY (RID, MemberID)
);

-- Resources as their agents register them (usp_dae_register): the last event and the active
-- user. SyncPending and SyncSent (when the resync was sent) are set by usp_dae_setSyncInfo and
-- cleared by the next registration.
CREATE TABLE Resources (
	ResourceID		VARCHAR(128) NOT NULL PRIMARY KEY,
	ResourceName		VARCHAR(64) NOT NULL,
	Hostname		VARCHAR(255) NOT NULL,
	Port			INT NOT NULL DEFAULT 3389,
	UseHostname		INT NOT NULL DEFAULT 0,
	Address			VARCHAR(64) NOT NULL,
	DetectNetwork		INT NOT NULL DEFAULT 0,
	ClientNet		VARCHAR(64) NULL,
	ClientMask		VARCHAR(64) NULL,
	AddressList		VARCHAR(1024) NULL,
	Online			INT NOT NULL DEFAULT 0,
	LastEvent		INT NULL,
	LastReason		INT NULL,
	LastSeen		DATETIME NULL,
	SyncPending		INT NOT NULL DEFAULT 0,
	SyncSent		DATETIME(6) NULL,
	Description		TEXT NULL,
	ExternalHostName	VARCHAR(64) NULL,
	ExternalNWAddress	VARCHAR(32) NULL,
	SerialNumber		VARCHAR(30) NULL,
	AssetTag		VARCHAR(30) NULL,
	HardwareAddress		VARCHAR(255) NULL,
	SubnetMasks		VARCHAR(255) NULL,
	Gateways		VARCHAR(255) NULL,
	UserName		VARCHAR(64) NULL,
	UserDomain		VARCHAR(64) NULL,
	UPN			VARCHAR(255) NULL,
	ClientAddress		VARCHAR(64) NULL,
	ClientName		VARCHAR(64) NULL,
	Line			VARCHAR(20) NULL,
	SessionID		INT NULL,
	LoginTime		DATETIME NULL,
	IdleTime		INT NULL,
	SessionState		INT NULL,
	RegAgent		VARCHAR(20) NULL,
	RegLCID			INT NULL,
	Rack			VARCHAR(64) NULL,
	Enclosure		VARCHAR(64) NULL,
	Bay			VARCHAR(64) NULL
);

-- Roles a resource serves.
CREATE TABLE ResourceRoles (
	ResourceID	VARCHAR(128) NOT NULL,
	RID		VARCHAR(64) NOT NULL,
	PRIMARY KEY (ResourceID, RID)
);

-- Audit log written by usp_dae_log.
CREATE TABLE AuditLog (
	LogID		INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	LogTime		DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	EventDesc	VARCHAR(1024) NULL,
	ResourceName	VARCHAR(128) NULL,
	UserName	VARCHAR(255) NULL,
	Category	INT NULL,
	Severity	INT NULL
);
