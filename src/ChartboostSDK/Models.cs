/*
 * Enumerations for status bar handling and the reasons an ad impression can fail.
 */
namespace ChartboostSDK {

public enum CBStatusBarBehavior {
	Ignore,
	RespectButtons,
	Respect
}

public enum CBImpressionError {
	Internal, 
	InternetUnavailable, 
	TooManyConnections, 
	WrongOrientation, 
	FirstSessionInterstitialsDisabled, 
	NetworkFailure, 
	NoAdFound, 
	/// <summary>
	/// The explicit 8 skips value 7, so later members count on from it: NoHostActivity is 9.
	/// </summary>
	ImpressionAlreadyVisible = 8, 
	NoHostActivity, 
	UserCancellation, 
	InvalidLocation, 
	VideoUnAvailable, 
	VideoIdMissing, 
	ErrorPlayingVideo, 
	InvalidResponse, 
	AssetsDownloadFailure, 
	ErrorCreatingView, 
	ErrorDisplayingView
}

}
