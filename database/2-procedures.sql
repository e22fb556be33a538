-- The product's stored procedures (MariaDB dialect). Each parameter has the name the program
-- sends over SQL Server RPC, without the '@' (the SQL Server stand-in binds RPC parameters to them
-- by name, case-insensitively; a parameter the caller does not send arrives as NULL). Where a
-- parameter has the name of a column, the column is written with its table alias.

DELIMITER //

-- LDAP and other admin settings whose name and value contain the given texts (empty or NULL:
-- any); p_intLang is the caller's language, the settings are the same in every language.
DROP PROCEDURE IF EXISTS usp_Dae_SearchAdminConfigs //
CREATE PROCEDURE usp_Dae_SearchAdminConfigs(IN p_chrFieldName VARCHAR(64), IN p_chrFieldValue VARCHAR(255), IN p_intLang INT)
BEGIN
	SELECT a.FieldName, a.FieldValue
	FROM AdminConfigurations a
	WHERE (IFNULL(p_chrFieldName, '') = '' OR a.FieldName LIKE CONCAT('%', p_chrFieldName, '%'))
	  AND (IFNULL(p_chrFieldValue, '') = '' OR a.FieldValue LIKE CONCAT('%', p_chrFieldValue, '%'))
	ORDER BY a.FieldName;
END //

-- The directory groups and OUs that are members of any role (the application groups).
DROP PROCEDURE IF EXISTS usp_Dae_GroupAndOU //
CREATE PROCEDURE usp_Dae_GroupAndOU()
BEGIN
	SELECT DISTINCT m.MemberID AS UserID
	FROM RoleMembers m
	WHERE m.MemberType IN (1, 2)
	ORDER BY m.MemberID;
END //

-- Roles of a user: those naming the user (DOMAIN:USER or principal name) or one of the groups in
-- membership ('g1|g2|'); administrative roles (RoleType 1) only when intAdmin_Included is 1.
DROP PROCEDURE IF EXISTS usp_dae_listuserroles //
CREATE PROCEDURE usp_dae_listuserroles(IN `Uid` VARCHAR(255), IN `membership` TEXT, IN `intAdmin_Included` INT)
BEGIN
	SELECT DISTINCT r.RID, r.RoleType
	FROM Roles r
	JOIN RoleMembers m ON m.RID = r.RID
	WHERE (r.RoleType = 0 OR IFNULL(`intAdmin_Included`, 0) = 1)
	  AND ((m.MemberType = 0 AND m.MemberID = TRIM(`Uid`))
	    OR (m.MemberType <> 0 AND LOCATE(CONCAT('|', LOWER(m.MemberID), '|'), CONCAT('|', LOWER(IFNULL(`membership`, '')))) > 0))
	ORDER BY r.RID;
END //

-- A redirect for a user (uid: principal name; membership: 'g1|g2|'). With several desktop roles
-- and no role asked for, the role list (RID, REXT, PUBLIC). Otherwise a free resource of the role
-- (online, with no active user or with this user's own session): first the user's own session,
-- then those not waiting for a resync, then those resynced longest ago, then the one seen longest
-- ago; and, when the role has a policy, the policy as a second result set. Signals
-- ERRTAG_USER_NOROLE when the user has no such role and ERRTAG_USER_OOR when no resource of the
-- role is free.
DROP PROCEDURE IF EXISTS usp_dae_getredirect //
CREATE PROCEDURE usp_dae_getredirect(IN `uid` VARCHAR(255), IN `role` VARCHAR(64), IN `membership` TEXT, IN `Agent` VARCHAR(64), IN `LCID` INT)
BEGIN
	DECLARE nRoles INT;
	DECLARE chosenRole VARCHAR(64);
	DECLARE chosenResource VARCHAR(128);
	DECLARE chosenPolicy INT;
	DECLARE msg VARCHAR(128);

	DROP TEMPORARY TABLE IF EXISTS tmp_userroles;
	CREATE TEMPORARY TABLE tmp_userroles AS
		SELECT DISTINCT r.RID
		FROM Roles r
		JOIN RoleMembers m ON m.RID = r.RID
		WHERE r.RoleType = 0
		  AND ((m.MemberType = 0 AND m.MemberID = TRIM(`uid`))
		    OR (m.MemberType <> 0 AND LOCATE(CONCAT('|', LOWER(m.MemberID), '|'), CONCAT('|', LOWER(IFNULL(`membership`, '')))) > 0));
	SELECT COUNT(*) INTO nRoles FROM tmp_userroles;

	IF IFNULL(`role`, '') = '' THEN
		IF nRoles > 1 THEN
			SELECT r.RID, r.REXT, r.IsPublic AS `PUBLIC`
			FROM Roles r JOIN tmp_userroles u ON u.RID = r.RID
			ORDER BY r.RID;
		ELSE
			SELECT u.RID INTO chosenRole FROM tmp_userroles u LIMIT 1;
		END IF;
	ELSE
		SELECT u.RID INTO chosenRole FROM tmp_userroles u WHERE u.RID = `role` LIMIT 1;
	END IF;

	IF nRoles <= 1 OR IFNULL(`role`, '') <> '' THEN
		IF chosenRole IS NULL THEN
			DROP TEMPORARY TABLE IF EXISTS tmp_userroles;
			SET msg = CONCAT('ERRTAG_USER_NOROLE no role for ', LEFT(IFNULL(`uid`, ''), 90));
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;
		END IF;

		SELECT s.ResourceID INTO chosenResource
		FROM Resources s JOIN ResourceRoles rr ON rr.ResourceID = s.ResourceID
		WHERE rr.RID = chosenRole AND s.Online = 1 AND (s.UserName IS NULL OR s.UPN = TRIM(`uid`))
		ORDER BY (s.UserName IS NULL), s.SyncPending, s.SyncSent, s.LastSeen, s.ResourceName
		LIMIT 1;
		IF chosenResource IS NULL THEN
			DROP TEMPORARY TABLE IF EXISTS tmp_userroles;
			SET msg = CONCAT('ERRTAG_USER_OOR no free resource in role ', chosenRole);
			SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;
		END IF;

		SELECT r.PolicyID INTO chosenPolicy FROM Roles r WHERE r.RID = chosenRole;
		SELECT s.ResourceName, s.Hostname, s.Port, s.UseHostname, s.Address, s.DetectNetwork,
			s.ClientNet, s.ClientMask, s.AddressList, chosenPolicy AS Policy
		FROM Resources s WHERE s.ResourceID = chosenResource;
		IF chosenPolicy IS NOT NULL THEN
			SELECT p.OverrideBits, p.NoOverride, p.DisplayAnimation, p.DisplayFullDrag, p.DisplayTheme,
				p.DisplayWallpaper, p.DisplayConnBar, p.CacheBitmaps, p.ScreenDepth, p.FullScreen,
				p.SmartSizing, p.ResolutionX, p.ResolutionY, p.EnableCompression, p.AutoReconnect,
				p.RedirectPrinters, p.RedirectPorts, p.RedirectDrives, p.RedirectSmartcards,
				p.SoundLocation, p.KeysLocation, p.RunExec, p.RunDirectory
			FROM Policies p WHERE p.PolicyID = chosenPolicy;
		END IF;
	END IF;
	DROP TEMPORARY TABLE IF EXISTS tmp_userroles;
END //

-- Writes one audit log entry.
DROP PROCEDURE IF EXISTS usp_dae_log //
CREATE PROCEDURE usp_dae_log(IN `event_desc` VARCHAR(1024), IN `resource` VARCHAR(128), IN `user` VARCHAR(255), IN `category` INT, IN `severity` INT)
BEGIN
	INSERT INTO AuditLog (EventDesc, ResourceName, UserName, Category, Severity)
	VALUES (`event_desc`, TRIM(`resource`), TRIM(IFNULL(`user`, 'Anonymous')), IFNULL(`category`, 0), IFNULL(`severity`, 0));
END //

-- A web client setting (EnableWebClient, RememberUserInfo, motd, AutoDisconnectOnSCEject,
-- AutoConnectOnSCInsert) in the given language, else the one for every language (0), else English.
DROP PROCEDURE IF EXISTS usp_dae_GetWebConfig //
CREATE PROCEDURE usp_dae_GetWebConfig(IN `LCID` INT, IN `Name` VARCHAR(64))
BEGIN
	SELECT w.Value
	FROM WebConfig w
	WHERE w.ConfigName = `Name` AND w.ConfigLCID IN (IFNULL(`LCID`, 1033), 0, 1033)
	ORDER BY CASE w.ConfigLCID WHEN IFNULL(`LCID`, 1033) THEN 0 WHEN 0 THEN 1 ELSE 2 END
	LIMIT 1;
END //

-- Records a resource event from its agent: the resource (added on first sight), whether it is
-- online (every event but Shutdown = 2), the roles it serves ('r1;r2;', kept when empty) and its
-- active user (cleared when no user is listed or on Logoff = 4 and Shutdown). A registration ends
-- a pending resync. An empty ResourceID is refused.
DROP PROCEDURE IF EXISTS usp_dae_register //
CREATE PROCEDURE usp_dae_register(IN `ResourceID` VARCHAR(128), IN `Event` INT, IN `Reason` INT, IN `Description` TEXT,
	IN `InternalHostName` VARCHAR(64), IN `ExternalHostName` VARCHAR(64), IN `InternalNWAddress` VARCHAR(255),
	IN `ExternalNWAddress` VARCHAR(32), IN `ServicePort` INT, IN `SerialNumber` VARCHAR(30), IN `AssetTag` VARCHAR(30),
	IN `HardwareAddress` VARCHAR(255), IN `SubnetMasks` VARCHAR(255), IN `Gateways` VARCHAR(255), IN `Roles` TEXT,
	IN `Timestamp` DATETIME, IN `UserName` TEXT, IN `Domain` TEXT, IN `ClientAddress` VARCHAR(64), IN `ClientName` VARCHAR(64),
	IN `Line` VARCHAR(20), IN `SessionID` INT, IN `LoginTime` DATETIME, IN `IdleTime` INT, IN `SessionState` INT,
	IN `UPN` TEXT, IN `Agent` VARCHAR(20), IN `LCID` INT, IN `Rack` VARCHAR(64), IN `Enclosure` VARCHAR(64), IN `Bay` VARCHAR(64))
BEGIN
	DECLARE hasUser INT;
	DECLARE rest TEXT;
	DECLARE oneRole VARCHAR(64);
	DECLARE firstAddress VARCHAR(64);

	IF IFNULL(TRIM(`ResourceID`), '') = '' THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'ERRTAG_RESOURCE_NOID the resource has no ID';
	END IF;
	SET hasUser = (IFNULL(TRIM(`UserName`), '') <> '' AND IFNULL(`Event`, 0) NOT IN (2, 4));
	SET firstAddress = SUBSTRING_INDEX(TRIM(IFNULL(`InternalNWAddress`, '')), ' ', 1);

	IF NOT EXISTS (SELECT 1 FROM Resources s WHERE s.ResourceID = `ResourceID`) THEN
		INSERT INTO Resources (ResourceID, ResourceName, Hostname, Port, Address, AddressList)
		VALUES (`ResourceID`, LEFT(`InternalHostName`, 64), `InternalHostName`, IFNULL(NULLIF(`ServicePort`, 0), 3389),
			firstAddress, TRIM(`InternalNWAddress`));
	END IF;

	UPDATE Resources s SET
		s.Hostname = IFNULL(NULLIF(`InternalHostName`, ''), s.Hostname),
		s.Address = IFNULL(NULLIF(firstAddress, ''), s.Address),
		s.AddressList = IFNULL(NULLIF(TRIM(`InternalNWAddress`), ''), s.AddressList),
		s.Port = IFNULL(NULLIF(`ServicePort`, 0), s.Port),
		s.Online = (IFNULL(`Event`, 0) <> 2),
		s.LastEvent = `Event`, s.LastReason = `Reason`, s.LastSeen = IFNULL(`Timestamp`, NOW()),
		s.SyncPending = 0, s.SyncSent = NULL,
		s.Description = `Description`, s.ExternalHostName = `ExternalHostName`, s.ExternalNWAddress = `ExternalNWAddress`,
		s.SerialNumber = `SerialNumber`, s.AssetTag = `AssetTag`, s.HardwareAddress = `HardwareAddress`,
		s.SubnetMasks = `SubnetMasks`, s.Gateways = `Gateways`,
		s.UserName = IF(hasUser, LEFT(TRIM(`UserName`), 64), NULL),
		s.UserDomain = IF(hasUser, LEFT(TRIM(`Domain`), 64), NULL),
		s.UPN = IF(hasUser, `UPN`, NULL),
		s.ClientAddress = IF(hasUser, `ClientAddress`, NULL),
		s.ClientName = IF(hasUser, `ClientName`, NULL),
		s.Line = IF(hasUser, `Line`, NULL),
		s.SessionID = IF(hasUser, `SessionID`, NULL),
		s.LoginTime = IF(hasUser, `LoginTime`, NULL),
		s.IdleTime = IF(hasUser, `IdleTime`, NULL),
		s.SessionState = IF(hasUser, `SessionState`, NULL),
		s.RegAgent = `Agent`, s.RegLCID = `LCID`, s.Rack = `Rack`, s.Enclosure = `Enclosure`, s.Bay = `Bay`
	WHERE s.ResourceID = `ResourceID`;

	SET rest = TRIM(IFNULL(`Roles`, ''));
	IF rest <> '' THEN
		DELETE FROM ResourceRoles WHERE ResourceRoles.ResourceID = `ResourceID`;
		WHILE rest <> '' DO
			SET oneRole = TRIM(SUBSTRING_INDEX(rest, ';', 1));
			SET rest = IF(LOCATE(';', rest) > 0, TRIM(SUBSTRING(rest, LOCATE(';', rest) + 1)), '');
			IF oneRole <> '' THEN
				INSERT IGNORE INTO ResourceRoles (ResourceID, RID) VALUES (`ResourceID`, oneRole);
			END IF;
		END WHILE;
	END IF;
END //

-- Resync timing for the DAS sync service: ISync the retry time, RSync the retry count, Port the
-- resources' sync port (CommPort).
DROP PROCEDURE IF EXISTS usp_Dae_getSyncInfo //
CREATE PROCEDURE usp_Dae_getSyncInfo(OUT `ISync` INT, OUT `RSync` INT, OUT `Port` INT)
BEGIN
	SELECT CAST(IFNULL(MAX(CASE WHEN a.FieldName = 'SyncRetryTime' THEN a.FieldValue END), '5') AS INT),
		CAST(IFNULL(MAX(CASE WHEN a.FieldName = 'SyncRetryCount' THEN a.FieldValue END), '3') AS INT),
		CAST(IFNULL(MAX(CASE WHEN a.FieldName = 'CommPort' THEN a.FieldValue END), '47777') AS INT)
	INTO `ISync`, `RSync`, `Port`
	FROM AdminConfigurations a;
END //

-- A resync was sent to the resource at IP: with Hard = 1 it comes last in redirects, after those
-- resynced before it, until its agent registers again; Hard = 0 changes nothing.
DROP PROCEDURE IF EXISTS usp_dae_setSyncInfo //
CREATE PROCEDURE usp_dae_setSyncInfo(IN `IP` VARCHAR(64), IN `Hard` INT)
BEGIN
	UPDATE Resources s SET s.SyncPending = IF(IFNULL(`Hard`, 1) <> 0, 1, s.SyncPending),
		s.SyncSent = IF(IFNULL(`Hard`, 1) <> 0, NOW(6), s.SyncSent)
	WHERE s.Address = TRIM(`IP`);
END //

DELIMITER ;
