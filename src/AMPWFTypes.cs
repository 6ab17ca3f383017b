/*
 * Declares the callback signatures and enumerations used by the multiplayer battle, highscore and
 * guest-account code. Each successful operation reports through its own delegate type, and every
 * failure goes through one shared error delegate. Battle and score data travel as string-keyed
 * dictionaries of objects rather than typed classes, so handlers must know the keys they read. The
 * enums name tracked user actions and two separate sets of achievements.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void AMPWFInitBattleSuccessful( string serverUrl );

public delegate void AMPWFReportRandomBattleSuccesful( string serverUrl );

public delegate void AMPWFReportHighscoreSuccesful( string serverUrl );

public delegate void AMPWFSetBattleDataSuccessful( string serverUrl );

public delegate void AMPWFGetGuestIdSuccesful( string guestId, string pub );

public delegate void AMPWFOvertakeGuestSuccesful( string guestId );

public delegate void AMPWFSetPlayerDataSuccesful( string pub );

public delegate void AMPWFGetAdditionalDataSuccesful( string serverUrl );


/// <summary>
/// The caller's own entry comes as a separate dictionary, not inside the array, so a handler can
/// show it even when it is not among the listed scores.
/// </summary>
public delegate void AMPWFGetHighscoresSuccesful( Dictionary<string, object>[] highscores, Dictionary<string, object> userHighscore );

public delegate void AMPWFGetFriendsHighscoresSuccesful( Dictionary<string, object>[] highscores, Dictionary<string, object> userHighscore );

public delegate void AMPWFGetApplicationInfoSuccessful();

public delegate void AMPWFPokeSuccesful();

public delegate void AMPWFPlayInvitedBattleSuccesful( Dictionary<string, object> battleInfo  );

/// <summary>
/// The flag and the battle dictionary arrive together, so a handler can branch on whether the
/// battle already existed.
/// </summary>
public delegate void AMPWFPlayRandomBattleSuccesful( bool battleExisted, Dictionary<string, object> battleInfo );

/// <summary>
/// The opened-battle count is its own parameter, so it need not match the length of the array.
/// </summary>
public delegate void AMPWFGetBattlesInfoSuccessful(Dictionary<string, object>[] currentBattles, int openedBattlesCount);

public delegate void AMPWFReportDuelScoreSuccessful(Dictionary<string, object> currentBattle);

public delegate void AMPWFGetAdditionalDataFromGhostServerSuccessful( string additionalData );

/// <summary>
/// The battle dictionary is optional and defaults to null, so every handler must check it for null
/// before reading keys.
/// </summary>
public delegate void AMPWFErrorDelegate(ErrorType errorType, string msg, Dictionary<string, object> battleInfo = null);

public delegate void AMPWFIsBattleStartedSuccesful(bool isBattleStarted);

public delegate void AMPWFRegisterDeviceSuccesful();

public delegate void AMPWFUnregisterDeviceSuccesful();

public delegate void AMPWFCancelBattleSuccesful();

public delegate void AMPWFMergePlayerSuccesful();

public delegate void AMPWFSetBattleDataOnGhostServerSuccessful();

/// <summary>
/// Generic actions with zero, one and two arguments share one name, which C# allows because generic
/// arity makes them distinct types.
/// </summary>
public delegate void AMPWFAction();
public delegate void AMPWFAction<T>( T t );
public delegate void AMPWFAction<T, K>( T t, K k );

public delegate void BackFromBattlesScreen();

public delegate void CAEvent();
/// <summary>
/// No member has an explicit value, so they number from zero in declaration order; inserting one
/// mid-list shifts every later value if these are stored or sent as integers.
/// </summary>
public enum AMPWFTrackingType
{
    PlayBattle,
    PokeBattle,
    CancelBattle,
    StartNewGame,
    Ranking,
    Profile,
    Refresh,
    LoginToFB,
    ShareOnFB,

    StartWithFriend,
    StartWithRandom,
    StartWithInvite,

    InviteTweet,
    InviteFB,
    IviteWhatsapp,
    InviteSMS,
    InviteMail,
    InviteCopy,

    EditName,

    LoginFBProfile,
    LogoutFBProfile,
    ResultScreenRematch,
    ResultScreenNotNow,
    NotificationTappedInGame,
}

/// <summary>
/// A separate enum from AchievementsType below; the two do not share values.
/// </summary>
public enum AMPWFAchievementType
{
    RandomBattlesOpened,
    RoundsPlayedWithFriends,
    RoundsWon,
    InvitedFriends, 
    FacebookLogin,
    PlayWithYourself,
    PlayInvitedGame
}
/// <summary>
/// Numbered from zero in order as well, so new achievements are safest added at the end.
/// </summary>
public enum AchievementsType {
    Play50MPGames,
    Play150MPGames,
    Play300MPGames,
    Play1000MPGames,
    WinFirstMPGame,
    Win10MPGames,
    Win50MPGames,
    Win500MPGames,
    Win1000MPGames,
    Play20FacebookFriends,
    Invite5FacebookFriends,
    Play50InOneDay,
    JoinMultiplayerGame,
    Enter10RandomGame,
    TryToPlayWithYourSelf,
    LogInToFacebook,
    Tap1000Times,
    Tap10000Times,
    Tap100000Times,
    Play1GameFor1Minute,
    Spend80DiamondsForExtraTry,
    Play100GamesTotal,
    Play500GamesTotal,
    Play1000GamesTotal,
    UnlockSquarosaurus,
    GetAllSquareheroes,
    Get5DiamondsInRow,
    Get10DiamondsOneGame,
    Get100DiamondsInTotal,
    BirdClimbModeOn,
    Squareman,
    BecouseWeCan
}
