/*
 * Settings bridge contract: register a test device id and set a URL prefix.
 */
namespace AudienceNetwork {
internal interface IAdSettingsBridge
{
  void addTestDevice(string deviceID);
  void setUrlPrefix(string urlPrefix);
}
}
