/*
 * Builds help URIs for the start page, a topic or a message id, all through GetUriStr. GetUriStr
 * returns an escaped online URL when data access or local help is unavailable, and a protocol URL
 * into the local help folder otherwise.
 */
using System;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI
{
    public static class HelpUriBuilder
    {
        private const string protocol = "telrozo";
        private static readonly string applicationName = Program.IsUnderTest ? "TestRegion" : Program.ApplicationName;

        public static string ToDefault() => GetUriStr("");
        public static string ToTopic(HelpTopicId topic) => GetUriStr(((int)topic).ToString());
        /// <summary>
        /// The query is appended after HelpUrlEnd and is not escaped.
        /// </summary>
        public static string ToMessage(int topicId, string param) => GetUriStr(topicId.ToString()) + "?" + param;
        public static string ToMessage(int topicId) => GetUriStr(topicId.ToString());

        private static string GetUriStr(string uri)
        {
            // Both services are resolved on every call, so the choice follows their current state.
            bool dataAccessIsAvail = DependencyInjectionFactory.GetInstance<IInterProcessData>().IsDataAccessAvailable;
            bool helpIsInstalled = DependencyInjectionFactory.GetInstance<IHelpSystem>().IsLocalHelpInstalled;

            if (!dataAccessIsAvail || !helpIsInstalled)
            {
                // use concatenation instead of string.format to prevent error of string is missing
                string[] split = Constants.Install.Split(Constants.Underscore.ToCharArray());
                // Keeps the first two underscore-separated parts of Constants.Install; with fewer
                // than two parts, split[1] throws.
                var slug = split[0] + Constants.Underscore + split[1];
                return Uri.EscapeUriString(Constants.HelpUrlStart +
                       applicationName +
                       Constants.ActivationUrl +
                       slug +
                       Constants.ForwardSlash +
                       HelpUri.GetLanguage() +
                       Constants.ForwardSlash +
                       uri +
                       Constants.HelpUrlEnd);
            }

            // Backslashes in the local path become forward slashes, and this branch skips
            // EscapeUriString.
            return Constants.ProtocolUrl +
                   HelpUri.GetLocalHelpPath().Replace(Constants.BackSlash, Constants.ForwardSlash) +
                   HelpUri.GetLanguage() +
                   Constants.ForwardSlash +
                   uri +
                   Constants.HelpUrlEnd;
        }
    }
}
