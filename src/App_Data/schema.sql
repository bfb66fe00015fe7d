-- Schema of the site's database (PostgreSQL): one table per ClassMap, names unquoted.
-- int, float and bool columns cannot take NULL in the entities, so they default to 0/false.

CREATE TABLE GeneralInformations (
    Id serial PRIMARY KEY,
    Credits text,
    RestAndEarn text,
    AboutUs text,
    GeneralDevelopment text,
    GeneralScope text,
    GeneralRailings text,
    ExportAbout text,
    ExportContracts text,
    ExportPartners text,
    AboutUsHeader text,
    CertificatesHeader text,
    ReferencesHeader text,
    GeneralDevelopmentHeader text,
    GeneralScopeHeader text,
    GeneralRailingsHeader text,
    ExportAboutHeader text,
    ExportContractsHeader text,
    RealizationsHeader text,
    RealizationsGalleryHeader text,
    LocationHeader text,
    ContactHeader text,
    RestoreVat text,
    Mdm text,
    RestoreVatHeader text
);

CREATE TABLE Realization (
    Id serial PRIMARY KEY,
    PositionX double precision NOT NULL DEFAULT 0,
    PositionY double precision NOT NULL DEFAULT 0,
    Content text
);

CREATE TABLE Admin (
    Id serial PRIMARY KEY,
    UserName text,
    Password text
);

CREATE TABLE ProjectCharacteristics (
    Id serial PRIMARY KEY,
    Content text,
    LeftImage bytea,
    RightImage bytea
);

CREATE TABLE ProjectCharacteristicsImage (
    Id serial PRIMARY KEY,
    CharacteristicsId int NOT NULL DEFAULT 0,
    Image bytea
);

CREATE TABLE ProjectLocation (
    Id serial PRIMARY KEY,
    Content text,
    PositionX real NOT NULL DEFAULT 0,
    PositionY real NOT NULL DEFAULT 0
);

CREATE TABLE Project (
    Id serial PRIMARY KEY,
    Title text,
    Location text,
    Logo bytea,
    MainImage bytea,
    Color text,
    CharacteristicsId int REFERENCES ProjectCharacteristics (Id),
    LocationId int REFERENCES ProjectLocation (Id),
    BuildingPlan bytea,
    HasApartmentsPlan boolean NOT NULL DEFAULT false,
    HasCredits boolean NOT NULL DEFAULT false,
    HasSetup boolean NOT NULL DEFAULT false,
    HasRestAndEarn boolean NOT NULL DEFAULT false,
    HasRestoreVat boolean NOT NULL DEFAULT false,
    HasMdm boolean NOT NULL DEFAULT false,
    Setup text,
    SetupHeader text,
    ColorSecond text,
    SplashImage bytea
);

CREATE TABLE ProjectImage (
    Id serial PRIMARY KEY,
    Image bytea,
    ProjectId int NOT NULL DEFAULT 0,
    IsDisplayedOnHomePage boolean NOT NULL DEFAULT false
);

CREATE TABLE Building (
    Id serial PRIMARY KEY,
    Name text,
    ProjectId int NOT NULL DEFAULT 0,
    PopupContent text
);

CREATE TABLE Floor (
    Id serial PRIMARY KEY,
    FloorLevel int NOT NULL DEFAULT 0,
    FloorPlan bytea,
    BuildingId int NOT NULL DEFAULT 0
);

CREATE TABLE Apartment (
    Id serial PRIMARY KEY,
    Local text,
    RoomsCount int NOT NULL DEFAULT 0,
    Space real NOT NULL DEFAULT 0,
    Price text,
    Floor int NOT NULL DEFAULT 0,
    Status int NOT NULL DEFAULT 0,
    BuildingId int NOT NULL DEFAULT 0,
    Card bytea,
    Entresol text,
    HasEntresol boolean NOT NULL DEFAULT false
);

CREATE TABLE ShapePoint (
    Id serial PRIMARY KEY,
    X int NOT NULL DEFAULT 0,
    Y int NOT NULL DEFAULT 0,
    BuildingId int NOT NULL DEFAULT 0,
    ApartmentId int NOT NULL DEFAULT 0
);
