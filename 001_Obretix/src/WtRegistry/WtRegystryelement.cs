using Microsoft.Win32;

namespace WtRegistry
{
  /// <summary>
  /// Pairs a registry base key with a subkey path. Nothing here opens or closes the key.
  /// </summary>
  class WtRegystryelement
  {
    public string path;

    public RegistryKey keyBase;

    public WtRegystryelement(RegistryKey _keyBase, string _path)
    {
      path = _path;
      keyBase = _keyBase;
    }
  }
}
