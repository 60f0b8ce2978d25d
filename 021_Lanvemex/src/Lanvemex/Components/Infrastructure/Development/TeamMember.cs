// Stand-in for the team system (sign-in of the team members of a shared installation), which the
// tree doesn't hold: no team is supported here and no member is signed in.
namespace Lanvemex.Components.Infrastructure.Development
{
    /// <summary>
    /// A member of the team; none is signed in, as the team system is not supported here.
    /// </summary>
    public sealed class TeamMember
    {
        private TeamMember()
        {
        }

        /// <summary>
        /// Gets whether the team system is supported: it isn't.
        /// </summary>
        public static bool IsSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the signed-in team member: none.
        /// </summary>
        public static TeamMember CurrentTeamMember
        {
            get { return null; }
        }

        public string Name { get; private set; }
    }
}
