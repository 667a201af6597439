-- Bomb The Boats database: the tables the game reads and writes, and the game's version row.
-- Written so that both Microsoft SQL Server and SQLite (the stand-in in stubs/) accept it.

CREATE TABLE Players (
    PL_UserName     nvarchar(35)  NOT NULL PRIMARY KEY,
    PL_pw           nvarchar(25)  NOT NULL,
    PL_FirstName    nvarchar(25)  NOT NULL,
    PL_EmailAddr1   nvarchar(80)  NOT NULL,
    PL_City         nvarchar(50)  NOT NULL,
    PL_StateCode    nvarchar(30)  NOT NULL,
    PL_AgeRange     nvarchar(15)  NOT NULL,
    PL_Last_UpDt    datetime      NULL
);

CREATE TABLE Games_Control (
    GC_UserName          nvarchar(35)  NOT NULL,
    GC_Player_2          nvarchar(35)  NOT NULL,
    GC_Game_ID           nvarchar(20)  NOT NULL,
    GC_P1_Status         nvarchar(20)  NULL,
    GC_P2_Status         nvarchar(20)  NULL,
    GC_Cols              int           NULL,
    GC_Rows              int           NULL,
    GC_GameVersion       nvarchar(10)  NULL,
    GC_EmailHasBeenSent  nvarchar(5)   NULL,
    GC_Create_Date       datetime      NULL,
    GC_LastUpDt_Date     datetime      NULL,
    PRIMARY KEY (GC_UserName, GC_Player_2, GC_Game_ID)
);

-- The layout player 2 bombs: player 2's layout (P1_ID_UserName is the first player).
CREATE TABLE BTB_Player_1_Boards (
    P1_ID_UserName  nvarchar(35)   NOT NULL,
    P1_P2_UserName  nvarchar(35)   NOT NULL,
    P1_Type         nvarchar(3)    NOT NULL,
    P1_Game_ID      nvarchar(20)   NULL,
    P1_Message      nvarchar(500)  NULL,
    P1_StringArray  nvarchar(2000) NULL,
    P1_Create_Date  datetime       NULL,
    P1_Last_UpDt    datetime       NULL,
    PRIMARY KEY (P1_ID_UserName, P1_P2_UserName, P1_Type)
);

-- The layout player 1 bombs: player 1's layout (P2_ID_UserName is the second player).
CREATE TABLE BTB_Player_2_Boards (
    P2_ID_UserName  nvarchar(35)   NOT NULL,
    P2_P1_UserName  nvarchar(35)   NOT NULL,
    P2_Type         nvarchar(3)    NOT NULL,
    P2_Game_ID      nvarchar(20)   NULL,
    P2_Message      nvarchar(500)  NULL,
    P2_StringArray  nvarchar(2000) NULL,
    P2_Create_Date  datetime       NULL,
    P2_Last_UpDt    datetime       NULL,
    PRIMARY KEY (P2_ID_UserName, P2_P1_UserName, P2_Type)
);

CREATE TABLE Games_Statistics (
    Stats_Game_ID        nvarchar(20)  NOT NULL,
    Stats_UserName       nvarchar(35)  NOT NULL,
    Stats_GamesWon       int           NOT NULL,
    Stats_GamesLost      int           NOT NULL,
    Stats_Create_Date    datetime      NULL,
    Stats_LastUpDt_Date  datetime      NULL,
    PRIMARY KEY (Stats_Game_ID, Stats_UserName)
);

CREATE TABLE Games_AvailableMaster (
    GA_ID                 nvarchar(20)   NOT NULL PRIMARY KEY,
    GA_Curr_Version       nvarchar(10)   NOT NULL,
    GA_Version_Info       nvarchar(500)  NULL,
    GA_Advertiser_01      image          NULL,
    GA_Advertiser_01_Url  nvarchar(200)  NULL,
    GA_Advertiser_02      image          NULL,
    GA_Advertiser_02_Url  nvarchar(200)  NULL,
    GA_Advertiser_03      image          NULL,
    GA_Advertiser_03_Url  nvarchar(200)  NULL
);

CREATE TABLE Win_Computers (
    Win_Cmp_ID             nvarchar(50)   NOT NULL,
    Win_Cmp_UserName       nvarchar(35)   NOT NULL,
    Win_Cmp_Name           nvarchar(255)  NULL,
    Win_Cmp_IP             nvarchar(60)   NULL,
    Win_Cmp_Create_Date    datetime       NULL,
    Win_Cmp_LastUpDt_Date  datetime       NULL,
    PRIMARY KEY (Win_Cmp_ID, Win_Cmp_UserName)
);

INSERT INTO Games_AvailableMaster (GA_ID, GA_Curr_Version, GA_Version_Info)
VALUES ('BombBoats', '4.4', 'Bomb The Boats version #VVV is out. Please install it to keep playing.');
