using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	/// <summary>
	/// The check where the hosting API is not there (before CLR 4, or on Mono): the public
	/// key token of this assembly must be the expected one; the signature itself can't be
	/// verified there.
	/// </summary>
	internal sealed partial class SecurityVerification
	{
		private static void ValidateStrongNameAssemblyIntroducedTamperingFallback(string publicKeyToValidateAgainst)
		{
			var publicKeyExpected = Convert.FromBase64String(publicKeyToValidateAgainst);
			var publicKeyActual = typeof(PatternElementThumbnailProvider).Assembly.GetName().GetPublicKeyToken();

			if (publicKeyActual == null || !publicKeyExpected.SequenceEqual(publicKeyActual))
			{
				throw new Exception(string.Format(CultureInfo.InvariantCulture,
					"Strong name validation for the assembly '{0}'  failed. Assembly not strong-named or is tampered. ",
					Assembly.GetExecutingAssembly().GetName().FullName));
			}
		}
	}
}
