/*
 * Adds the last group of sealed Printing marker types. Each has a static readonly Instance and
 * some also have an OtherInstance, both created by field initializers when the runtime first
 * initializes the type. The objects hold no data and are compared only by reference or by type; in
 * sealed classes, protected internal and internal give the same reach.
 */
namespace Printing
{
using System.Windows;                                   
using System.Windows.Controls;                         

internal sealed class Marker380
{
  protected internal static readonly Marker380 Instance = new Marker380();
}

internal sealed class Marker381
{
  internal static readonly Marker381 Instance = new Marker381();
}

internal sealed class Marker382
{
  protected internal static readonly Marker382 Instance = new Marker382();
}

internal sealed class Marker383
{
  internal static readonly Marker383 Instance = new Marker383();
}

internal sealed class Marker384
{
  internal static readonly Marker384 Instance = new Marker384();
}

internal sealed class Marker385
{
  protected internal static readonly Marker385 Instance = new Marker385();
}

internal sealed class Marker386
{
  internal static readonly Marker386 Instance = new Marker386();
}

internal sealed class Marker387
{
  internal static readonly Marker387 Instance = new Marker387();
}

internal sealed class Marker388
{
  protected internal static readonly Marker388 Instance = new Marker388();
}

internal sealed class Marker389
{
  protected internal static readonly Marker389 Instance = new Marker389();
}

internal sealed class Marker390
{
  internal static readonly Marker390 Instance = new Marker390();
  /// <summary>
  /// The second object is allocated after Instance, so the two fields hold different references
  /// that stay fixed once set.
  /// </summary>
  protected internal static readonly Marker390 OtherInstance = new Marker390();
}

internal sealed class Marker391
{
  protected internal static readonly Marker391 Instance = new Marker391();
}

internal sealed class Marker392
{
  internal static readonly Marker392 Instance = new Marker392();
}

internal sealed class Marker393
{
  internal static readonly Marker393 Instance = new Marker393();
}

internal sealed class Marker394
{
  protected internal static readonly Marker394 Instance = new Marker394();
}

internal sealed class Marker395
{
  protected internal static readonly Marker395 Instance = new Marker395();
}

internal sealed class Marker396
{
  protected internal static readonly Marker396 Instance = new Marker396();
}

internal sealed class Marker397
{
  internal static readonly Marker397 Instance = new Marker397();
  /// <summary>
  /// The same layout as Marker390: Instance is internal, OtherInstance is protected internal, and
  /// both are distinct readonly references.
  /// </summary>
  protected internal static readonly Marker397 OtherInstance = new Marker397();
}

internal sealed class Marker398
{
  protected internal static readonly Marker398 Instance = new Marker398();
}

internal sealed class Marker399
{
  internal static readonly Marker399 Instance = new Marker399();
}

internal sealed class Marker400
{
  internal static readonly Marker400 Instance = new Marker400();
}

internal sealed class Marker401
{
  protected internal static readonly Marker401 Instance = new Marker401();
}

internal sealed class Marker402
{
  internal static readonly Marker402 Instance = new Marker402();
}

internal sealed class Marker403
{
  protected internal static readonly Marker403 Instance = new Marker403();
}

internal sealed class Marker404
{
  protected internal static readonly Marker404 Instance = new Marker404();
}

internal sealed class Marker405
{
  protected internal static readonly Marker405 Instance = new Marker405();
}

internal sealed class Marker406
{
  protected internal static readonly Marker406 Instance = new Marker406();
}

internal sealed class Marker407
{
  protected internal static readonly Marker407 Instance = new Marker407();
  /// <summary>
  /// Separate from Instance. A dictionary keyed by these objects would hold two entries for
  /// Marker407, one under each reference.
  /// </summary>
  internal static readonly Marker407 OtherInstance = new Marker407();
}

internal sealed class Marker408
{
  protected internal static readonly Marker408 Instance = new Marker408();
}

internal sealed class Marker409
{
  internal static readonly Marker409 Instance = new Marker409();
}

internal sealed class Marker410
{
  protected internal static readonly Marker410 Instance = new Marker410();
}

internal sealed class Marker411
{
  protected internal static readonly Marker411 Instance = new Marker411();
}

internal sealed class Marker412
{
  protected internal static readonly Marker412 Instance = new Marker412();
}

internal sealed class Marker413
{
  internal static readonly Marker413 Instance = new Marker413();
}

internal sealed class Marker414
{
  protected internal static readonly Marker414 Instance = new Marker414();
}

internal sealed class Marker415
{
  internal static readonly Marker415 Instance = new Marker415();
}

internal sealed class Marker416
{
  protected internal static readonly Marker416 Instance = new Marker416();
}

internal sealed class Marker417
{
  protected internal static readonly Marker417 Instance = new Marker417();
  /// <summary>
  /// Initialized in the same runtime-locked type initializer as Instance, immediately after it.
  /// </summary>
  internal static readonly Marker417 OtherInstance = new Marker417();
}

internal sealed class Marker418
{
  internal static readonly Marker418 Instance = new Marker418();
}

internal sealed class Marker419
{
  internal static readonly Marker419 Instance = new Marker419();
}

internal sealed class Marker420
{
  internal static readonly Marker420 Instance = new Marker420();
}

internal sealed class Marker421
{
  protected internal static readonly Marker421 Instance = new Marker421();
  /// <summary>
  /// Reference equality separates this object from Marker421.Instance, even though a type check
  /// accepts both.
  /// </summary>
  internal static readonly Marker421 OtherInstance = new Marker421();
}

internal sealed class Marker422
{
  protected internal static readonly Marker422 Instance = new Marker422();
}

internal sealed class Marker423
{
  protected internal static readonly Marker423 Instance = new Marker423();
  /// <summary>
  /// A second readonly reference, assigned once after Instance in declaration order.
  /// </summary>
  internal static readonly Marker423 OtherInstance = new Marker423();
}

internal sealed class Marker424
{
  protected internal static readonly Marker424 Instance = new Marker424();
}

internal sealed class Marker425
{
  /// <summary>
  /// The last marker declared here follows the single-Instance pattern: one object, created when
  /// the runtime initializes the type, shared by every reader.
  /// </summary>
  protected internal static readonly Marker425 Instance = new Marker425();
}
}
