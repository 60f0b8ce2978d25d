/*
 * Acts as the script handle for one loaded shape: it stores only the pool key issued by
 * Automation.LoadGradingShape and fetches the shape view model from Automation.DataPool on each
 * member access. Its members edit shape metadata, save the shape, set stitch density and
 * measurement values, and attach an image-derived pattern element to a named marking. Each target
 * is found by its Description or Name, and a member returns false when no match exists. Help
 * reuses the shared reflection listing for the IGradingShapeAutomation members.
 */
using System.Linq;

namespace Cps.Scripting
{
    internal sealed class GradingShapeAutomation : IGradingShapeAutomation
    {
        /// <summary>
        /// help
        /// </summary>
        /// <returns></returns>
        string IAutomationBase.Help()
        {
            return Cps.Scripting.Automation.HelpByRefelection<IGradingShapeAutomation>();
        }

        private readonly System.Guid key;

        /// <summary>
        /// default contructor
        /// </summary>
        /// <param name="key"></param>
        internal GradingShapeAutomation(System.Guid key)
        {
            this.key = key;
        }

        /// <summary>
        /// Looked up anew on every access. The indexer throws KeyNotFoundException for a key absent
        /// from the pool. The as cast yields null for a pooled object that is not a shape view
        /// model, which the null checks below handle.
        /// </summary>
        private Lanvemex.Components.ViewModelFactory.IShapeDataViewModel ShapeDataViewModel =>
            Automation.DataPool[this.key] as Lanvemex.Components.ViewModelFactory.IShapeDataViewModel;

        /// <summary>
        /// Shape name
        /// </summary>
        string IGradingShapeAutomation.Name
        {
            // Returns null when the pooled object is not a shape view model, and the setter then
            // does nothing.
            get => this.ShapeDataViewModel?.ShapeData.MetaData.Name;
            set
            {
                if (this.ShapeDataViewModel != null)
                    this.ShapeDataViewModel.ShapeData.MetaData.Name = value;
            }

        }

        /// <summary>
        /// description
        /// </summary>
        string IGradingShapeAutomation.Description
        {
            get => this.ShapeDataViewModel?.ShapeData.MetaData.Description;
            set
            {
                if (this.ShapeDataViewModel != null)
                    this.ShapeDataViewModel.ShapeData.MetaData.Description = value;
            }
        }

        /// <summary>
        /// save shape
        /// </summary>
        /// <returns>save success or false</returns>
        bool IGradingShapeAutomation.Save()
        {
            if (this.ShapeDataViewModel == null)
                return false;
            // Saves to the path held in the metadata Name, so setting Name through this handle
            // also changes where Save writes.
            return this.ShapeDataViewModel.ShapeData.SaveFile(ShapeDataViewModel.ShapeData.MetaData.Name);
        }

        /// <summary>
        /// Save as a new file
        /// </summary>
        /// <param name="fileName">New file name.</param>
        /// <returns>save success or false</returns>
        bool IGradingShapeAutomation.SaveAs(string fileName)
        {
            if (this.ShapeDataViewModel == null)
                return false;
            return this.ShapeDataViewModel.ShapeData.SaveFile(fileName);
        }

        /// <summary>
        /// Set the dielected strich density's value in shape
        /// </summary>
        /// <param name="stitchDensityName">stich density name, get from app</param>
        /// <param name="wish">wish value</param>
        /// <param name="realValue">realValue value</param>
        /// <returns>set success or false</returns>
        bool IGradingShapeAutomation.SetStitchDensity(string stitchDensityName, double wish, double realValue)
        {
            // Items are matched by Description, and the first match wins when several share it.
            // The null-conditional makes a missing view model return false.
            var stitchDensity = this.ShapeDataViewModel?.GradingDataViewModel.TableStitchDensityViewModel.Items.FirstOrDefault(a => a.Description == stitchDensityName);
            if (stitchDensity != null)
            {
                stitchDensity.Wish = wish;
                stitchDensity.RealValue = realValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the dielected measurement's value in shape
        /// </summary>
        /// <param name="measurementName">measurement name, get from app</param>
        /// <param name="resultvalue">Result value</param>
        /// <returns></returns>
        bool IGradingShapeAutomation.SetMeasurementValue(string measurementName, string sizeName, double resultvalue)
        {
            // Both lookups must succeed: the measurement by Description in the measurement table
            // and the size by Name among the view model's Items. The value then goes to the
            // measurement business layer for the update.
            var measurement = this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(a => a.Description == measurementName);
            if (measurement != null)
            {
                var sizeMeasurement = this.ShapeDataViewModel.Items.FirstOrDefault(a=>a.Name==sizeName);
                if (sizeMeasurement != null)
                {
                    Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IShaping>().MeasurementBusiness.SetLengthInCm(measurement, sizeMeasurement, resultvalue);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Set image for marking
        /// </summary>
        /// <param name="markingName">Marking name in App</param>
        /// <param name="fabricPieceName">FabricPiece name in App</param>
        /// <param name="imagePath">Image for marking</param>
        /// <param name="openCVFlag">The marking option in Lanvemex App</param>
        /// <returns></returns>
        bool IGradingShapeAutomation.SetImageForMarking(string markingName, string fabricPieceName, string imagePath, int openCVFlag)
        {
            var fab = this.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items
                .FirstOrDefault(a => a.Description == fabricPieceName);
            if (fab == null)
                return false;
            Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel marking = null;
            // Each single-shape view of the fabric piece is searched in turn, free marks first and
            // then marks on the lines of every shape element. The first view holding a mark with
            // the given name ends the search.
            foreach (var view in fab.GetSingleShapeViewModels())
            {
                marking = view.FreeTableItemShapeMarkCollection.Concat(view.ShapeElementViewModelCollection.SelectMany(e => e.TableItemShapeLineCollection).SelectMany(l => l.TableItemShapeMarkCollection)).FirstOrDefault(a => a.Name == markingName);
                if (marking != null)
                    break;
            }
            if (marking == null)
                return false;
            // Checked after the marking search, so an unknown marking returns false before the
            // image path is examined.
            if (!System.IO.File.Exists(imagePath))
                return false;

            // An openCVFlag of 0 is replaced by 2; any other value, including a negative one,
            // passes through unchanged as MaxColor.
            var value = (openCVFlag == 0 ? 2 : openCVFlag);


            var imageToPatternElement = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IImageToPatternElement>();
            // MaxColor is set before LoadImage and ConvertImage run. A load result other than
            // Success returns false with nothing changed.
            imageToPatternElement.MaxColor = value;
            if (imageToPatternElement.LoadImage(new System.Uri(imagePath)) != Lanvemex.Components.Business.ImageToPatternElementResult.Success)
                return false;
            var patternElementData = imageToPatternElement.ConvertImage();
            patternElementData.TurnAroundFlag = false;
            // The converted element is localized against this shape's data before the marking is
            // pointed at it.
            var result = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.ILocalizer>().LocalizePatternElement(patternElementData, this.ShapeDataViewModel.ShapeData, false);
            var mark = marking;
            {
                var key = patternElementData.MetaData.Key;
                // The marking stores the element's key, not the element itself.
                mark.PatternElement = new Lanvemex.Components.Data.PatternData.UnionKeyOrId(new Lanvemex.Components.Data.FKey16(key));
                // The kind is set to PatternElement together with the key, so the marking's
                // content kind matches the reference it now holds.
                mark.MarkContentKind = Lanvemex.Components.Data.PatternData.Tables.MarkContentKind.PatternElement;
                return true;
            }
        }
    }
}
