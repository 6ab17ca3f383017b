/*
 * Declares the ad callback delegates and the types that describe an ad request: fullscreen or
 * small, its variant, the banner corner and optional size hints.
 */
using UnityEngine;

public delegate void AdAction();
public delegate void AdActionDoubleString( string value1, string value2 );
public delegate void AdActionInt( int value );
public delegate void AdActionString( string value );
public delegate void AdActionStrings( string[] value );
public delegate void AdActionTripleString( string value1, string value2, string value3 );
public delegate void AdAction<T>( T t );
public delegate void AdAction<T, K>( T t, K k );

/// <summary>
/// The handler receives the bubble instance the event concerns.
/// </summary>
public delegate void BubbleAction( BubbleAd bubble );

public enum AdType
{
    fullscreen,
    small
}

public enum AdVariant
{
    standard,
    background,
    main_menu
}

public struct AdditionalParameters
{
    public Vector2 suggestedSize;
    public bool showOnlyInSuggestedSize;
}

/// <summary>
/// A struct always holds a value, so aditinalParameters is present even when unused; the flag is
/// the only way to tell whether it is meaningful.
/// </summary>
public struct BannerParameters
{
    public BannerPosition position;
    public bool haveAdditionalParameters;
    public AdditionalParameters aditinalParameters;
}

public enum BannerPosition
{
    bottom_left,
    bottom_center,
    bottom_right,
    up_left,
    up_center,
    up_right
}

public enum BubbleCorner
{
    left_top,
    left_bottom,
    right_top,
    right_bottom
}

public enum AlignmentPMGUI
{
    Horizontal,
    Vertical
}
