/*
 * Callback shapes for ad view events: public ones take nothing or an error string, and internal
 * ones add an integer unique id.
 */
using System.Runtime.CompilerServices;
using AudienceNetwork.Utility;
namespace AudienceNetwork {
public delegate void FBAdViewBridgeCallback();
public delegate void FBAdViewBridgeErrorCallback(string error);
internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
