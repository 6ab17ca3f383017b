/// <summary>
/// Declares enums mirroring Android values for camera capture size, license check results,
/// plus-button style, activity results, dialog outcomes and months.
/// </summary>
public enum AN_CameraCaptureType
{
    Thumbnail,
    FullSizePhoto
}

public enum AN_LicenseRequestResult
{
    RESULT_LICENSED,
    RESULT_RETRY,
    RESULT_NOT_LICENSED,
    ERROR_CHECK_IN_PROGRESS,
    ERROR_INVALID_PACKAGE_NAME,
    ERROR_INVALID_PUBLIC_KEY,
    ERROR_MISSING_PERMISSION,
    ERROR_NON_MATCHING_UID,
    ERROR_NOT_MARKET_MANAGED,
    ERROR_UNKNOWN
}

public enum AN_PlusBtnAnnotation
{
    ANNOTATION_NONE,
    ANNOTATION_BUBBLE,
    ANNOTATION_INLINE
}

public enum AN_PlusBtnSize
{
    SIZE_SMALL,
    SIZE_MEDIUM,
    SIZE_TALL,
    SIZE_STANDARD
}

/// <summary>
/// The explicit values match Android's Activity result codes, so a raw result code can be cast
/// straight to this enum.
/// </summary>
public enum AdroidActivityResultCodes
{
    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1
}

public enum AndroidDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}

/// <summary>
/// Numbered from zero, so JANUARY is 0, matching java.util.Calendar's zero-based months.
/// </summary>
public enum AndroidMonth
{
    JANUARY,
    FEBRUARY,
    MARCH,
    APRIL,
    MAY,
    JUNE,
    JULY,
    AUGUST,
    SEPTEMBER,
    OCTOBER,
    NOVEMBER,
    DECEMBER
}
