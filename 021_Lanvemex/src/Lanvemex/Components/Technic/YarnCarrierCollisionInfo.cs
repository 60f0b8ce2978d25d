namespace Lanvemex.Components.Technic
{
    using Data;

    /// <summary>Eine Strukture für die YarnCarrierCollisionInfo.</summary>
    public struct YarnCarrierCollisionInfo
    {
        /// <summary>Der Yarn Carrier, der betrachtet um Kollision zu ergeben.</summary>
        public Key16 movedYc;

        /// <summary>Der Yarn Carrier, der blockt der Bewegung.</summary>
        public Key16 blockingYc;

        /// <summary>Der Wert eines parallelen Overruns.</summary>
        public int additionalDistance;

        /// <summary>Der Wert bestimmt die Fähigkeit von Yarn Carriern, sich vorbeizugehen.</summary>
        public bool passing;

        /// <summary>Die Zeile in der Kollision geschieht</summary>
        public bool adfMoveBackCollision;
    }
}
