/*
 * Callback shapes for native ad events: public ones take nothing, an error string, or a validation
 * success flag, and internal ones also take an integer unique id.
 */
using System.Runtime.CompilerServices;
using AudienceNetwork.Utility;
namespace AudienceNetwork {
public delegate void FBNativeAdBridgeCallback();
public delegate void FBNativeAdBridgeErrorCallback(string error);
public delegate void FBNativeAdHandlerValidationCallback(bool success);
internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
}
