-- The module's schema for MariaDB, which stands in for SQL Server: the settings row of each module
-- and its media, with the procedures that Data/SqlDataProvider.cs calls. Safe to run again.
CREATE TABLE IF NOT EXISTS CameraSlideshow_tblObject (
    objectId INT AUTO_INCREMENT PRIMARY KEY,
    moduleId INT NOT NULL,
    objectAlignment VARCHAR(50),
    objectAutoAdvance BOOLEAN,
    objectTransitions VARCHAR(1000),
    objectHeight VARCHAR(50),
    objectHover BOOLEAN,
    objectLoader VARCHAR(50),
    objectLoaderColor VARCHAR(50),
    objectLoaderBgColor VARCHAR(50),
    objectLoaderOpacity FLOAT,
    objectNavigation BOOLEAN,
    objectNavigationHover BOOLEAN,
    objectPlayPause BOOLEAN,
    objectPauseOnClick BOOLEAN,
    objectPieDiameter INT,
    objectPiePosition VARCHAR(50),
    objectPortrait BOOLEAN,
    objectThumbnails BOOLEAN,
    objectTime INT,
    objectTransPeriod INT,
    objectPagination BOOLEAN,
    KEY (moduleId)
);

CREATE TABLE IF NOT EXISTS CameraSlideshow_tblMedia (
    mediaObjectId INT AUTO_INCREMENT PRIMARY KEY,
    moduleId INT NOT NULL,
    mediaObjectUrl VARCHAR(255),
    mediaObjectTarget VARCHAR(1000),
    mediaObjectCaption TEXT,
    KEY (moduleId)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblObjectSelect(moduleId INT)
BEGIN
    SELECT * FROM CameraSlideshow_tblObject o WHERE o.moduleId = moduleId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblObjectInsert(
    objectAlignment VARCHAR(50), objectAutoAdvance BOOLEAN, objectTransitions VARCHAR(1000),
    objectHeight VARCHAR(50), objectHover BOOLEAN, objectLoader VARCHAR(50), objectLoaderColor VARCHAR(50),
    objectLoaderBgColor VARCHAR(50), objectLoaderOpacity FLOAT, objectNavigation BOOLEAN,
    objectNavigationHover BOOLEAN, objectPlayPause BOOLEAN, objectPauseOnClick BOOLEAN, objectPieDiameter INT,
    objectPiePosition VARCHAR(50), objectPortrait BOOLEAN, objectThumbnails BOOLEAN, objectTime INT,
    objectTransPeriod INT, objectPagination BOOLEAN, moduleId INT)
BEGIN
    INSERT INTO CameraSlideshow_tblObject (objectAlignment, objectAutoAdvance, objectTransitions, objectHeight,
        objectHover, objectLoader, objectLoaderColor, objectLoaderBgColor, objectLoaderOpacity, objectNavigation,
        objectNavigationHover, objectPlayPause, objectPauseOnClick, objectPieDiameter, objectPiePosition,
        objectPortrait, objectThumbnails, objectTime, objectTransPeriod, objectPagination, moduleId)
    VALUES (objectAlignment, objectAutoAdvance, objectTransitions, objectHeight,
        objectHover, objectLoader, objectLoaderColor, objectLoaderBgColor, objectLoaderOpacity, objectNavigation,
        objectNavigationHover, objectPlayPause, objectPauseOnClick, objectPieDiameter, objectPiePosition,
        objectPortrait, objectThumbnails, objectTime, objectTransPeriod, objectPagination, moduleId);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblObjectUpdate(
    objectAlignment VARCHAR(50), objectAutoAdvance BOOLEAN, objectTransitions VARCHAR(1000),
    objectHeight VARCHAR(50), objectHover BOOLEAN, objectLoader VARCHAR(50), objectLoaderColor VARCHAR(50),
    objectLoaderBgColor VARCHAR(50), objectLoaderOpacity FLOAT, objectNavigation BOOLEAN,
    objectNavigationHover BOOLEAN, objectPlayPause BOOLEAN, objectPauseOnClick BOOLEAN, objectPieDiameter INT,
    objectPiePosition VARCHAR(50), objectPortrait BOOLEAN, objectThumbnails BOOLEAN, objectTime INT,
    objectTransPeriod INT, objectPagination BOOLEAN, mId INT)
BEGIN
    UPDATE CameraSlideshow_tblObject o SET o.objectAlignment = objectAlignment, o.objectAutoAdvance = objectAutoAdvance,
        o.objectTransitions = objectTransitions, o.objectHeight = objectHeight, o.objectHover = objectHover,
        o.objectLoader = objectLoader, o.objectLoaderColor = objectLoaderColor, o.objectLoaderBgColor = objectLoaderBgColor,
        o.objectLoaderOpacity = objectLoaderOpacity, o.objectNavigation = objectNavigation,
        o.objectNavigationHover = objectNavigationHover, o.objectPlayPause = objectPlayPause,
        o.objectPauseOnClick = objectPauseOnClick, o.objectPieDiameter = objectPieDiameter,
        o.objectPiePosition = objectPiePosition, o.objectPortrait = objectPortrait, o.objectThumbnails = objectThumbnails,
        o.objectTime = objectTime, o.objectTransPeriod = objectTransPeriod, o.objectPagination = objectPagination
    WHERE o.moduleId = mId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblObjectDelete(mId INT)
BEGIN
    DELETE FROM CameraSlideshow_tblObject WHERE moduleId = mId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaSelect(mediaObjectId INT)
BEGIN
    SELECT * FROM CameraSlideshow_tblMedia m WHERE m.mediaObjectId = mediaObjectId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaSelectByObject(mId INT)
BEGIN
    SELECT * FROM CameraSlideshow_tblMedia WHERE moduleId = mId ORDER BY mediaObjectId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaInsert(mId INT, mediaObjectCaption TEXT,
    mediaObjectTarget VARCHAR(1000), mediaObjectUrl VARCHAR(255))
BEGIN
    INSERT INTO CameraSlideshow_tblMedia (moduleId, mediaObjectCaption, mediaObjectTarget, mediaObjectUrl)
    VALUES (mId, mediaObjectCaption, mediaObjectTarget, mediaObjectUrl);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaUpdate(mediaObjectId INT, mediaObjectCaption TEXT,
    mediaObjectTarget VARCHAR(1000), mediaObjectUrl VARCHAR(255), mId INT)
BEGIN
    UPDATE CameraSlideshow_tblMedia m SET m.mediaObjectCaption = mediaObjectCaption,
        m.mediaObjectTarget = mediaObjectTarget, m.mediaObjectUrl = mediaObjectUrl, m.moduleId = mId
    WHERE m.mediaObjectId = mediaObjectId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaDelete(mediaObjectId INT)
BEGIN
    DELETE FROM CameraSlideshow_tblMedia WHERE CameraSlideshow_tblMedia.mediaObjectId = mediaObjectId;
END //

CREATE OR REPLACE PROCEDURE CameraSlideshow_tblMediaDeleteAll(mId INT)
BEGIN
    DELETE FROM CameraSlideshow_tblMedia WHERE moduleId = mId;
END //

DELIMITER ;
