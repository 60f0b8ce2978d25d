namespace System.Windows.Media.Imaging
{
  /// <summary />
  public enum  Interpolation
  {
    /// <summary />
    NearestNeighbor,
    /// <summary />
    Bilinear
  }
}
