/*
 * Continues the Printing marker types. Each sealed, field-less class shares a static readonly
 * Instance built by a field initializer, and some also build a distinct OtherInstance. An object
 * carries no data, so code can tell objects apart only by runtime type and by reference. Fields
 * marked protected internal reach the same callers as internal ones, because the sealed classes
 * cannot have subclasses. No initializer here depends on another type, so no order of use is
 * required.
 */
namespace Printing
{
using System.Windows;                                   

internal sealed class Marker243
{
  /// <summary>
  /// This shared object comes from the compiler-supplied parameterless constructor. Any code in the
  /// assembly can still call new Marker243(), and the result would pass an is Marker243 test but
  /// not a reference comparison with Instance.
  /// </summary>
  protected internal static readonly Marker243 Instance = new Marker243();
}

internal sealed class Marker244
{
  protected internal static readonly Marker244 Instance = new Marker244();
  /// <summary>
  /// The second initializer runs after the first in textual order and allocates a separate object.
  /// Marker244.Instance and Marker244.OtherInstance are therefore never the same reference.
  /// </summary>
  internal static readonly Marker244 OtherInstance = new Marker244();
}

internal sealed class Marker245
{
  internal static readonly Marker245 Instance = new Marker245();
}

internal sealed class Marker246
{
  internal static readonly Marker246 Instance = new Marker246();
  /// <summary>
  /// Here Instance is internal and OtherInstance is protected internal, the opposite of Marker244.
  /// In a sealed class this makes no difference to who can read either field.
  /// </summary>
  protected internal static readonly Marker246 OtherInstance = new Marker246();
}

internal sealed class Marker247
{
  protected internal static readonly Marker247 Instance = new Marker247();
}

internal sealed class Marker248
{
  protected internal static readonly Marker248 Instance = new Marker248();
}

internal sealed class Marker249
{
  protected internal static readonly Marker249 Instance = new Marker249();
}

internal sealed class Marker250
{
  protected internal static readonly Marker250 Instance = new Marker250();
}

internal sealed class Marker251
{
  protected internal static readonly Marker251 Instance = new Marker251();
}

internal sealed class Marker252
{
  internal static readonly Marker252 Instance = new Marker252();
}

internal sealed class Marker253
{
  internal static readonly Marker253 Instance = new Marker253();
}

internal sealed class Marker254
{
  protected internal static readonly Marker254 Instance = new Marker254();
}

internal sealed class Marker255
{
  protected internal static readonly Marker255 Instance = new Marker255();
}

internal sealed class Marker256
{
  internal static readonly Marker256 Instance = new Marker256();

  /// <summary>
  /// The blank line does not affect anything: initialization order follows declaration order, so
  /// Instance is built before OtherInstance.
  /// </summary>
  protected internal static readonly Marker256 OtherInstance = new Marker256();
}

internal sealed class Marker257
{
  internal static readonly Marker257 Instance = new Marker257();
}

internal sealed class Marker258
{
  protected internal static readonly Marker258 Instance = new Marker258();
}

internal sealed class Marker259
{
  internal static readonly Marker259 Instance = new Marker259();
}

internal sealed class Marker260
{
  protected internal static readonly Marker260 Instance = new Marker260();
}

internal sealed class Marker261
{
  protected internal static readonly Marker261 Instance = new Marker261();
}

internal sealed class Marker262
{
  protected internal static readonly Marker262 Instance = new Marker262();
}

internal sealed class Marker263
{
  protected internal static readonly Marker263 Instance = new Marker263();
}

internal sealed class Marker264
{
  protected internal static readonly Marker264 Instance = new Marker264();
}

internal sealed class Marker265
{
  internal static readonly Marker265 Instance = new Marker265();
}

internal sealed class Marker266
{
  protected internal static readonly Marker266 Instance = new Marker266();
}

internal sealed class Marker267
{
  internal static readonly Marker267 Instance = new Marker267();
}

internal sealed class Marker268
{
  protected internal static readonly Marker268 Instance = new Marker268();
}

internal sealed class Marker269
{
  protected internal static readonly Marker269 Instance = new Marker269();
}

internal sealed class Marker270
{
  protected internal static readonly Marker270 Instance = new Marker270();
}

internal sealed class Marker271
{
  protected internal static readonly Marker271 Instance = new Marker271();
}

internal sealed class Marker272
{
  protected internal static readonly Marker272 Instance = new Marker272();
}

internal sealed class Marker273
{
  internal static readonly Marker273 Instance = new Marker273();
}

internal sealed class Marker274
{
  protected internal static readonly Marker274 Instance = new Marker274();
}

internal sealed class Marker275
{
  protected internal static readonly Marker275 Instance = new Marker275();
}

internal sealed class Marker276
{
  internal static readonly Marker276 Instance = new Marker276();
}

internal sealed class Marker277
{
  protected internal static readonly Marker277 Instance = new Marker277();
}

internal sealed class Marker278
{
  protected internal static readonly Marker278 Instance = new Marker278();
}

internal sealed class Marker279
{
  protected internal static readonly Marker279 Instance = new Marker279();
  /// <summary>
  /// Equality and hashing are inherited from object and work by reference. A HashSet holding
  /// Marker279.Instance does not contain Marker279.OtherInstance.
  /// </summary>
  internal static readonly Marker279 OtherInstance = new Marker279();
}

internal sealed class Marker280
{
  internal static readonly Marker280 Instance = new Marker280();
}

internal sealed class Marker281
{
  protected internal static readonly Marker281 Instance = new Marker281();
}

internal sealed class Marker282
{
  protected internal static readonly Marker282 Instance = new Marker282();
}

internal sealed class Marker283
{
  internal static readonly Marker283 Instance = new Marker283();
}

internal sealed class Marker284
{
  protected internal static readonly Marker284 Instance = new Marker284();
}

internal sealed class Marker285
{
  protected internal static readonly Marker285 Instance = new Marker285();
}

internal sealed class Marker286
{
  protected internal static readonly Marker286 Instance = new Marker286();
}

internal sealed class Marker287
{
  protected internal static readonly Marker287 Instance = new Marker287();
}

internal sealed class Marker288
{
  protected internal static readonly Marker288 Instance = new Marker288();
}

internal sealed class Marker289
{
  internal static readonly Marker289 Instance = new Marker289();
}

internal sealed class Marker290
{
  internal static readonly Marker290 Instance = new Marker290();
}

internal sealed class Marker291
{
  internal static readonly Marker291 Instance = new Marker291();
}

internal sealed class Marker292
{
  protected internal static readonly Marker292 Instance = new Marker292();
  /// <summary>
  /// Built second during Marker292's type initialization, which the runtime performs once and under
  /// a lock. Every thread sees the same two distinct references.
  /// </summary>
  internal static readonly Marker292 OtherInstance = new Marker292();

}

internal sealed class Marker293
{
  protected internal static readonly Marker293 Instance = new Marker293();
}

internal sealed class Marker294
{
  internal static readonly Marker294 Instance = new Marker294();
}
/// <summary>
/// The class is sealed and has no members besides its static field, so an instance has no behaviour
/// other than what it inherits from object.
/// </summary>
internal sealed class Marker295
{
  protected internal static readonly Marker295 Instance = new Marker295();
}

internal sealed class Marker296
{
  internal static readonly Marker296 Instance = new Marker296();
  /// <summary>
  /// The internal and protected internal split matches Marker246, and here too the sealed class
  /// makes the two modifiers equal in reach.
  /// </summary>
  protected internal static readonly Marker296 OtherInstance = new Marker296();
}

internal sealed class Marker297
{
  internal static readonly Marker297 Instance = new Marker297();
}

internal sealed class Marker298
{
  protected internal static readonly Marker298 Instance = new Marker298();
}

internal sealed class Marker299
{
  internal static readonly Marker299 Instance = new Marker299();
}

internal sealed class Marker300
{
  protected internal static readonly Marker300 Instance = new Marker300();
}

internal sealed class Marker301
{
  protected internal static readonly Marker301 Instance = new Marker301();
}

internal sealed class Marker302
{
  protected internal static readonly Marker302 Instance = new Marker302();
}

internal sealed class Marker303
{
  internal static readonly Marker303 Instance = new Marker303();
}

internal sealed class Marker304
{
  internal static readonly Marker304 Instance = new Marker304();
}

internal sealed class Marker305
{
  internal static readonly Marker305 Instance = new Marker305();
}

internal sealed class Marker306
{
  protected internal static readonly Marker306 Instance = new Marker306();
}

internal sealed class Marker307
{
  internal static readonly Marker307 Instance = new Marker307();
}

internal sealed class Marker308
{
  internal static readonly Marker308 Instance = new Marker308();
}

internal sealed class Marker309
{
  protected internal static readonly Marker309 Instance = new Marker309();
  /// <summary>
  /// A distinct second object. A switch or if chain that tests for Marker309.Instance by reference
  /// will not take that branch for OtherInstance.
  /// </summary>
  internal static readonly Marker309 OtherInstance = new Marker309();
}

internal sealed class Marker310
{
  internal static readonly Marker310 Instance = new Marker310();
}

internal sealed class Marker311
{
  protected internal static readonly Marker311 Instance = new Marker311();
}

internal sealed class Marker312
{
  protected internal static readonly Marker312 Instance = new Marker312();
}

internal sealed class Marker313
{
  internal static readonly Marker313 Instance = new Marker313();
}

internal sealed class Marker314
{
  protected internal static readonly Marker314 Instance = new Marker314();
}

internal sealed class Marker315
{
  protected internal static readonly Marker315 Instance = new Marker315();
}

internal sealed class Marker316
{
  internal static readonly Marker316 Instance = new Marker316();
}

internal sealed class Marker317
{
  internal static readonly Marker317 Instance = new Marker317();
}

internal sealed class Marker318
{
  protected internal static readonly Marker318 Instance = new Marker318();
  /// <summary>
  /// Like the other two-field types, the reference is set once in declaration order and cannot be
  /// reassigned, because the field is readonly.
  /// </summary>
  internal static readonly Marker318 OtherInstance = new Marker318();
}

internal sealed class Marker319
{
  protected internal static readonly Marker319 Instance = new Marker319();
}

internal sealed class Marker320
{
  protected internal static readonly Marker320 Instance = new Marker320();
}

internal sealed class Marker321
{
  protected internal static readonly Marker321 Instance = new Marker321();
}

internal sealed class Marker322
{
  protected internal static readonly Marker322 Instance = new Marker322();
}

internal sealed class Marker323
{
  protected internal static readonly Marker323 Instance = new Marker323();
}

internal sealed class Marker324
{
  protected internal static readonly Marker324 Instance = new Marker324();
}

internal sealed class Marker325
{
  internal static readonly Marker325 Instance = new Marker325();
}

internal sealed class Marker326
{
  protected internal static readonly Marker326 Instance = new Marker326();
}

internal sealed class Marker327
{
  internal static readonly Marker327 Instance = new Marker327();
}

internal sealed class Marker328
{
  internal static readonly Marker328 Instance = new Marker328();
}

internal sealed class Marker329
{
  protected internal static readonly Marker329 Instance = new Marker329();
}

internal sealed class Marker330
{
  protected internal static readonly Marker330 Instance = new Marker330();
}

internal sealed class Marker331
{
  protected internal static readonly Marker331 Instance = new Marker331();
}

internal sealed class Marker332
{
  internal static readonly Marker332 Instance = new Marker332();
}

internal sealed class Marker333
{
  internal static readonly Marker333 Instance = new Marker333();
}

internal sealed class Marker334
{
  internal static readonly Marker334 Instance = new Marker334();
}

internal sealed class Marker335
{
  protected internal static readonly Marker335 Instance = new Marker335();
}

internal sealed class Marker336
{
  protected internal static readonly Marker336 Instance = new Marker336();
}

internal sealed class Marker337
{
  internal static readonly Marker337 Instance = new Marker337();
}

internal sealed class Marker338
{
  protected internal static readonly Marker338 Instance = new Marker338();
}

internal sealed class Marker339
{
  internal static readonly Marker339 Instance = new Marker339();
}

internal sealed class Marker340
{
  protected internal static readonly Marker340 Instance = new Marker340();
}

internal sealed class Marker341
{
  internal static readonly Marker341 Instance = new Marker341();
  /// <summary>
  /// Protected internal here, internal on Instance. Either way the field is visible across the
  /// assembly, and the object it holds is separate from Instance.
  /// </summary>
  protected internal static readonly Marker341 OtherInstance = new Marker341();
}

internal sealed class Marker342
{
  internal static readonly Marker342 Instance = new Marker342();
}

internal sealed class Marker343
{
  protected internal static readonly Marker343 Instance = new Marker343();
}

internal sealed class Marker344
{
  protected internal static readonly Marker344 Instance = new Marker344();
}

internal sealed class Marker345
{
  internal static readonly Marker345 Instance = new Marker345();
}

internal sealed class Marker346
{
  protected internal static readonly Marker346 Instance = new Marker346();
  /// <summary>
  /// Reading OtherInstance alone still causes Instance to be built first, because the runtime runs
  /// the whole type initializer on first use.
  /// </summary>
  internal static readonly Marker346 OtherInstance = new Marker346();
}

internal sealed class Marker347
{
  protected internal static readonly Marker347 Instance = new Marker347();
}

internal sealed class Marker348
{
  internal static readonly Marker348 Instance = new Marker348();
}

internal sealed class Marker349
{
  internal static readonly Marker349 Instance = new Marker349();
}

internal sealed class Marker350
{
  protected internal static readonly Marker350 Instance = new Marker350();
}

internal sealed class Marker351
{
  internal static readonly Marker351 Instance = new Marker351();
}

internal sealed class Marker352
{
  internal static readonly Marker352 Instance = new Marker352();
}

internal sealed class Marker353
{
  protected internal static readonly Marker353 Instance = new Marker353();
}

internal sealed class Marker354
{
  internal static readonly Marker354 Instance = new Marker354();
}

internal sealed class Marker355
{
  internal static readonly Marker355 Instance = new Marker355();
}

internal sealed class Marker356
{
  internal static readonly Marker356 Instance = new Marker356();
}

internal sealed class Marker357
{
  protected internal static readonly Marker357 Instance = new Marker357();
}

internal sealed class Marker358
{
  internal static readonly Marker358 Instance = new Marker358();
}

internal sealed class Marker359
{
  protected internal static readonly Marker359 Instance = new Marker359();
}

internal sealed class Marker360
{
  protected internal static readonly Marker360 Instance = new Marker360();
}

internal sealed class Marker361
{
  protected internal static readonly Marker361 Instance = new Marker361();
}

internal sealed class Marker362
{
  internal static readonly Marker362 Instance = new Marker362();
}

internal sealed class Marker363
{
  protected internal static readonly Marker363 Instance = new Marker363();
}

internal sealed class Marker364
{
  protected internal static readonly Marker364 Instance = new Marker364();
}

internal sealed class Marker365
{
  internal static readonly Marker365 Instance = new Marker365();
}

internal sealed class Marker366
{
  internal static readonly Marker366 Instance = new Marker366();
}

internal sealed class Marker367
{
  protected internal static readonly Marker367 Instance = new Marker367();
}

internal sealed class Marker368
{
  internal static readonly Marker368 Instance = new Marker368();
}

internal sealed class Marker369
{
  internal static readonly Marker369 Instance = new Marker369();
}

internal sealed class Marker370
{
  protected internal static readonly Marker370 Instance = new Marker370();
}

internal sealed class Marker371
{
  internal static readonly Marker371 Instance = new Marker371();
}

internal sealed class Marker372
{
  protected internal static readonly Marker372 Instance = new Marker372();
}

internal sealed class Marker373
{
  internal static readonly Marker373 Instance = new Marker373();
}

internal sealed class Marker374
{
  protected internal static readonly Marker374 Instance = new Marker374();
}

internal sealed class Marker375
{
  protected internal static readonly Marker375 Instance = new Marker375();
  /// <summary>
  /// Two objects of one type. Code that keys on type, such as GetType() or is, treats them the
  /// same, while code that keys on reference treats them differently.
  /// </summary>
  internal static readonly Marker375 OtherInstance = new Marker375();
}

internal sealed class Marker376
{
  protected internal static readonly Marker376 Instance = new Marker376();
}

internal sealed class Marker377
{
  protected internal static readonly Marker377 Instance = new Marker377();
}

internal sealed class Marker378
{
  internal static readonly Marker378 Instance = new Marker378();
}

internal sealed class Marker379
{
  /// <summary>
  /// Without a static constructor the runtime may set this field before it is first read. Its value
  /// is the same single reference either way.
  /// </summary>
  protected internal static readonly Marker379 Instance = new Marker379();
}
}
