namespace Lanvemex.Components.Business
{
    using System.Collections.Generic;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Technic;

    /// <summary>
    /// The shared queue of expanded states waiting to be recalculated (the views queue the state
    /// they open, the yarn carrier dialog the state of its region and takes it out on closing).
    /// A state is queued once; the queue is active while it holds a state. UpdateNow takes the
    /// state out and expands its region again through the technic service's automatic expand
    /// process, on a snapshot of the region, as the yarn carrier dialog does.
    /// </summary>
    public class ExpandedStateUpdater : IExpandedStateUpdater
    {
        private readonly List<IExpandedStateData> queue = new List<IExpandedStateData>();

        public bool IsUpdateQueueActive
        {
            get
            {
                lock (this.queue)
                {
                    return this.queue.Count > 0;
                }
            }
        }

        public void AddExpandedStateToUpdateQueue(IExpandedStateData newState)
        {
            lock (this.queue)
            {
                if (newState != null && !this.queue.Contains(newState))
                {
                    this.queue.Add(newState);
                }
            }
        }

        public void RemoveExpandedStateFromUpdateQueue(IExpandedStateData state)
        {
            lock (this.queue)
            {
                this.queue.Remove(state);
            }
        }

        public bool IsExpandedStateInUpdatedQueue(IExpandedStateData newState)
        {
            lock (this.queue)
            {
                return this.queue.Contains(newState);
            }
        }

        public void UpdateNow(IExpandedStateData state)
        {
            this.RemoveExpandedStateFromUpdateQueue(state);

            var region = state?.ParentRegion;
            if (region == null)
            {
                return;
            }

            var technicalProcessing = DependencyInjectionFactory.GetInstance<ITechnicalProcessing>();
            technicalProcessing.Region = region;
            var dataSnapshot = DependencyInjectionFactory.GetInstance<IDataSnapshot>();
            dataSnapshot.SetInitial(region);
            technicalProcessing.AutoExpandProcess.Update(region, dataSnapshot).Wait();
        }
    }
}
