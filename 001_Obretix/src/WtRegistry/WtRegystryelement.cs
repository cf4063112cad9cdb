using Microsoft.Win32;

namespace WtRegistry
{
  /// <summary>
  /// Pairs a registry base key with a subkey path. Nothing here opens or closes the key.
  /// </summary>
  partial class WtRegystryelement
  {
  }
}
