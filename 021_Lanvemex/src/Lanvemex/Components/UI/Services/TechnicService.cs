/*
 * Starts technical processing runs for design regions and builds or extracts SPA sequence output
 * for orders. Each of the three BeginStartTechnicProcess overloads runs on a task. The first two
 * guard with the isProcessing flag and take their result straight from
 * ITechnicProcessProvider.BeginProcess. The third subscribes to the event aggregator, creates the
 * `cts` reset event and blocks until Handle receives a Completed message, which also records
 * success or failure in isCompletedSuccesfully. IsTechnicProcessInProgress looks only at `cts`, so
 * it tracks the third overload. ShowYc writes a fixed-width text table to a temp file, and
 * CreateSequenceFromOrder and ExtractOrder resolve an order item and drive ISequenceManager.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.Dialogs;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Vision;

    internal sealed class TechnicService : Lanvemex.Components.UI.Services.ITechnicService, IEventAggregatorConsumer<TechnicalProcessingStatusMessage>
    {
        /// <summary>
        /// Only a Completed status releases the waiting task. A null IsFailed counts as success,
        /// and only IsFailed == true leaves the flag false.
        /// </summary>
        void IEventAggregatorConsumer<TechnicalProcessingStatusMessage>.Handle(TechnicalProcessingStatusMessage message)
        {
            if (message != null && message.StatusInfo == TechnicalProcessingStatusMessage.Status.Completed)
            {
                cts.Set();

                //Completed, but was it completed because it was cancelled or was it actually finished?
                if (!message.IsFailed.HasValue || !message.IsFailed.Value)
                    isCompletedSuccesfully = true;
            }
        }

        /// <summary>
        /// isProcessing guards the first two overloads. `cts` is non-null only while the third
        /// overload is waiting. isCompletedSuccesfully is reset at the start of each such wait.
        /// </summary>
        private bool isProcessing = false;
        private ManualResetEvent cts;
        private bool isCompletedSuccesfully = false;

        public TechnicService()
        {
        }

        /// <param name="regions">Must be in drawin order</param>
        public void ShowYc(IDesignRegionData[] regions, ITableYc yc)
        {
            // Builds one header line and then one line per yc item, with one trailing column per
            // region in the order the array is given.
            StringBuilder sb = new StringBuilder();

            //add header item
            AddMidSections("#", 5, ref sb);
            AddMidSections("X", 18, ref sb);
            AddMidSections("Y", 18, ref sb);
            AddMidSections("W", 15, ref sb);
            AddMidSections("H", 15, ref sb);
            AddMidSections("Rx", 15, ref sb);
            AddMidSections("Ry", 15, ref sb);

            foreach (var region in regions)
            {
                AddMidSections(region.Index.ToString(), 12, ref sb);
            }

            var builder = sb.Append(Environment.NewLine);

            foreach (var ycItem in yc)
            {
                // Row cells are padded to 5 characters, independent of the header widths. Longer
                // values are written whole, never cut.
                AddMidSections(ycItem.MainIndex.ToString(), 5, ref sb);
                AddMidSections(ycItem.X.ToString(), 5, ref sb);
                AddMidSections(ycItem.Y.ToString(), 5, ref sb);
                AddMidSections(ycItem.W.ToString(), 5, ref sb);
                AddMidSections(ycItem.H.ToString(), 5, ref sb);
                var b = ycItem.Borderline;
                AddMidSections(b.ToString(), 5, ref sb);
                AddMidSections(ycItem.Priority.ToString(), 5, ref sb);
                
                foreach (var region in regions)
                {
                    // `b` is reused here to hold whether the item is associated with this region's
                    // index.
                    b = ycItem.IsAssociatedWith(region.Index);
                    AddMidSections(b.ToString(), 12, ref sb);
                }

                var builder2= sb.Append(Environment.NewLine);
            }

            // GetTempFileName creates an empty file, so appending writes exactly the table. The
            // path is then handed to Process.Start.
            var tempfile = Path.GetTempFileName();
            File.AppendAllText(tempfile, sb.ToString());
            
            Process.Start(tempfile);
        }

        /// <summary>
        /// Right-pads with spaces up to the given width. For example, "X" at width 18 becomes "X"
        /// followed by 17 spaces, and text already at or over the width is appended unchanged.
        /// </summary>
        private void AddMidSections(string text, int howManyTimes, ref StringBuilder sb)
        {
            var t = text;
            while (t.Length < howManyTimes)
            {
                t = t + " ";
            }

            var builder=  sb.Append(t);
        }

        public bool CreateSequenceFromOrder(IDesignStateData designState, Key16 orderKey)
        {
            var order = designState.Presenter.Tables.TableOf<ITableOrder>(TableKind.Order);
            var orderViewModel = ViewModel.Factory.GetOrderViewModel(order, designState);
            // An unknown order key returns false before anything is added to the script.
            var mainOrderItem = orderViewModel.Items.FirstOrDefault(el => el.Key == orderKey);
            if (mainOrderItem == null)
                return false;

            var items = orderViewModel.GetRegionsInSampleBlock(mainOrderItem);

            var spaSequenceDir = Path.Combine(designState.GetSpaSequenceDirectory());

            // SPA mode is chosen when the design state's sequence version equals the spa_seq_1_1
            // text.
            var isCreatingSpaSequence = designState.GetSpaSequenceVersion() == Lanvemex.Properties.Text.spa_seq_1_1;

            var builder = Lanvemex.DependencyInjectionFactory.GetInstance<ISequenceManager>();
            builder.SetInstanceIdentification("Create script");
            builder.SetTargetDirectory(mainOrderItem.SpaSequenceDestination);

            if (isCreatingSpaSequence)
            {
                // In SPA mode the order's own region, when its key is non-zero, is scripted first
                // with Design scope. A missing region or an empty file name returns false.
                if (mainOrderItem.RegionKey.Key != 0)
                {
                    var mainRegion = designState.Regions.FirstOrDefault(el => el.Key == mainOrderItem.RegionKey);
                    if (mainRegion == null)
                        return false;

                    var mainSeqFilename = mainRegion.GetSintralFileName(spaSequenceDir, SintralScope.Design);

                    if (mainSeqFilename.IsNullOrEmpty())
                        return false;

                    var mainmainSeqFilenameExtensionLess = Path.ChangeExtension(mainSeqFilename, Lanvemex.Properties.Text.spa_seq_ext_sptx);
                    builder.AddToScript(mainmainSeqFilenameExtensionLess, mainRegion.GetJacquardFileName(spaSequenceDir, SintralScope.Design));
                }
            }

            // Each sample-block region is added with Technic scope. A missing region or an empty
            // file name returns false, even though earlier entries may already be in the builder.
            foreach (var orderItemViewModel in items)
            {
                var region = designState.Regions.FirstOrDefault(el => el.Key == orderItemViewModel.RegionKey);
                if (region == null)
                    return false;

                var filename = region.GetSintralFileName(spaSequenceDir, SintralScope.Technic);
                if (filename.IsNullOrEmpty())
                    return false;

                // SPA mode keeps the full path with the sptx extension. Otherwise only the bare
                // file name without extension is used.
                var filenameExtensionless = isCreatingSpaSequence ? Path.ChangeExtension(filename, Lanvemex.Properties.Text.spa_seq_ext_sptx) : Path.GetFileNameWithoutExtension(filename);

                builder.AddToScript(filename, region.GetJacquardFileName(spaSequenceDir, SintralScope.Technic), filenameExtensionless, orderItemViewModel.OrderNumber);
            }

            //Finish creating Sequence spa files

            if (isCreatingSpaSequence)
            {
                // The final extension argument is sptx in SPA mode. Otherwise it is the extension
                // of the order item's Name, which is empty when the Name has none.
                builder.AddContentToScript(designState.GetSpaSequenceDirectory(), designState.GetSpaSequenceVersion(), mainOrderItem.OrderNumber, Lanvemex.Properties.Text.spa_seq_ext_sptx);
            }
            else
            {
                builder.AddContentToScript(designState.GetSpaSequenceDirectory(), designState.GetSpaSequenceVersion(), mainOrderItem.OrderNumber, Path.GetExtension(mainOrderItem.Name));
            }
            return true;
        }

        public bool ExtractOrder(IDesignStateData designState, Key16 orderKey, string targetDirectory, out string orderDirectory)
        {
            var order = designState.Presenter.Tables.TableOf<ITableOrder>(TableKind.Order);
            var orderViewModel = ViewModel.Factory.GetOrderViewModel(order, designState);
            var mainOrderItem = orderViewModel.Items.FirstOrDefault(el => el.Key == orderKey);
            if (mainOrderItem == null)
            {
                orderDirectory = string.Empty;
                return false;
            }

            // A nameless order falls back to a code built from its number. For example, order 7
            // gives "OrderNumber 7", and the proposed directory becomes <sequence
            // dir>\Projects\OrderNumber 7.
            var orderCode = mainOrderItem.Name;
            if (orderCode.IsNullOrEmpty())
            {
                orderCode = string.Format("OrderNumber {0}", mainOrderItem.OrderNumber); ;
            }
            orderDirectory = Path.Combine(designState.GetSpaSequenceDirectory(), "Projects", orderCode);

            var success = Lanvemex.DependencyInjectionFactory.GetInstance<ISequenceManager>().ExtractOrder(designState.GetSpaSequenceDirectory(), mainOrderItem.OrderNumber, orderDirectory, ref targetDirectory);
            // The manager may change targetDirectory by ref, and the out value is that target, not
            // the Projects path built above.
            orderDirectory = targetDirectory;
            return success;
        }

        /// <summary>
        /// Always starts creating two piece for sequence files (stitchbuffer is used in this)
        /// </summary>
        public Task<AsynchronousResult> BeginStartTechnicProcess(ITechnicStateData technicState)
        {
            return Task.Factory.StartNew(() =>
            {
                // A second call made while one is running returns InProgress. The flag is cleared
                // only after BeginProcess returns.
                if (isProcessing)
                    return AsynchronousResult.InProgress;

                isProcessing = true;
                var processProvider = Lanvemex.DependencyInjectionFactory.GetInstance<ITechnicProcessProvider>();
                if (processProvider == null) return AsynchronousResult.Failed;

                // This overload passes true for the last argument, and the design-region overload
                // passes false.
                var tr = processProvider.BeginProcess(technicState.ParentRegion.SourceState.GetSpaSequenceVersion(), technicState, technicState.ParentRegion, true);

                isProcessing = false;
                if (!tr)
                    return AsynchronousResult.Failed;

                return AsynchronousResult.Success;
            });
        }

        public Task<AsynchronousResult> BeginStartTechnicProcess(IDesignStateData designState, IDesignRegionData region)
        {
            return Task.Factory.StartNew(() =>
            {
                if (isProcessing)
                    return AsynchronousResult.InProgress;

                isProcessing = true;
                var processProvider = Lanvemex.DependencyInjectionFactory.GetInstance<ITechnicProcessProvider>();
                if (processProvider == null) return AsynchronousResult.Failed;

                var tr = processProvider.BeginProcess(designState.GetSpaSequenceVersion(), region.GetSintralRegion(), region, false);

                isProcessing = false;
                if (!tr)
                    return AsynchronousResult.Failed;

                return AsynchronousResult.Success;
            });
        }

        public Task<AsynchronousResult> BeginStartTechnicProcess(IDesignRegionData region, bool twoParts)
        {
            //if this is a multi design pattern, then make the selected region visible
            var viewManager = Lanvemex.DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService;
            // Every linked design state of the region's source state is activated on the calling
            // thread before the task starts.
            foreach (var regionToSelect in region.SourceState.Regions)
            {
                if (regionToSelect.LinkedDesignState != null)
                {
                    viewManager.ActivateDesignState(regionToSelect.LinkedDesignState);
                }
            }

            var tr = Task.Factory.StartNew(() =>
            {
                // A non-null `cts` means another run is still waiting, so this call returns
                // InProgress.
                if (cts != null)
                    return AsynchronousResult.InProgress;

                // Subscribing before BeginProcess lets Handle receive the Completed message that
                // releases the wait.
                EventAggregator.Subscribe(this);
                cts = new ManualResetEvent(false);
                isCompletedSuccesfully = false;

                var processProvider = Lanvemex.DependencyInjectionFactory.GetInstance<ITechnicProcessProvider>();
                processProvider.BeginProcess(region.SourceState.GetSintralRegion(), ScriptSchema.GetRegionFillScriptItems(region));

                // The wait has no timeout, so the task ends only after a Completed message
                // arrives.
                cts.WaitOne();
                cts.Dispose();
                // Clearing `cts` re-enables the overload and makes IsTechnicProcessInProgress
                // false.
                cts = null;

                EventAggregator.Unsubscribe(this);

                if (!isCompletedSuccesfully) return AsynchronousResult.Failed;

                return AsynchronousResult.Success;
            });
            return tr;
        }

        bool ITechnicService.IsTechnicProcessInProgress => cts != null;
    }
}
