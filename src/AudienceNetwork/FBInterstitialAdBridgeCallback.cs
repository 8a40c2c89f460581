/*
 * Callback shapes for interstitial ad events: public ones take nothing or an error string, and
 * internal ones also take an integer unique id.
 */
using System.Runtime.CompilerServices;
using AudienceNetwork.Utility;
namespace AudienceNetwork {
public delegate void FBInterstitialAdBridgeCallback();
public delegate void FBInterstitialAdBridgeErrorCallback(string error);
internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
