/*
 * Adds and removes shape sizes on a pattern's shape data, strips floating shapes that point at a
 * given single shape out of design regions, saves a single shape as a delocalized file, and runs
 * the interactive import of SHP or DXF files into a shape-data view model. The import goes from
 * the file dialog to storing the chosen directory, then branches on the lowercased extension. The
 * SHP branch first asks for a stitch density in a modal dialog, while the DXF branch imports
 * directly. Both imports run inside a TransactionUnit, and the outcome is reported through task
 * dialogs. Collaborators are resolved from DependencyInjectionFactory at each call, and the
 * service keeps no state of its own.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.UI.Services
{
    public partial class ShapeService : IShapeService
    {
        public ShapeService()
        {
        }

        /// <summary>
        /// Add custom size to the custom size dictionary. If already exists, return that.
        /// </summary>
        public Data.PatternData.Shape.IShapeSize AddShapeSize(Data.PatternData.Pattern.IPatternData patternData)
        {
            var shapeData = patternData.Shapes;

            // A pattern without shape data yields null. Otherwise the size handed to
            // AddShapeSizeKey comes from GetSelectedShapeSize, not from a parameter, and the key
            // object it returns is passed back unchanged.
            if (shapeData == null)
                return null;
            var size = shapeData.AddShapeSizeKey(GetSelectedShapeSize());

            return size;
        }

        /// <summary>
        /// Removes the size, with the shapes only it used, from the pattern's single shape data;
        /// false when the pattern has none.
        /// </summary>
        public bool RemoveShapeSize(Data.PatternData.Pattern.IPatternData patternData, Data.PatternData.Shape.IShapeSize shapeSize)
        {
            var shapeData = patternData.Shapes;

            // Without shape data nothing is removed, and the method reports false.
            if (shapeData == null)
                return false;
            return shapeData.RemoveShapeSizeWithUnsedShapes(shapeSize);
        }

        public void RemoveFloatingSingleShapeFromRegion(IPatternData patternData, IDesignRegionData designRegionData, ISingleShape singleShape)
        {
            var singleShapeKey = singleShape.MetaData.Key;
            // Every floating item whose SingleShapeKey equals the shape's metadata key is removed,
            // and no match is a no-op. ToList snapshots the matches first because
            // RemoveFloatingShape changes FloatingShapeItems, which would otherwise be enumerated
            // while it is being modified.
            foreach (var singleShapef in designRegionData.FloatingShapeItems.Where(el => el.SingleShapeKey == singleShapeKey).ToList())
            {
                designRegionData.RemoveFloatingShape(singleShapef);
            }
        }

        public void RemoveFloatingSingleShapeFromRegions(IPatternData patternData, ISingleShape singleShape)
        {
            // Applies the per-region removal to every region of the pattern's design state.
            foreach (var designRegionData in patternData.DesignStateData.Regions)
            {
                RemoveFloatingSingleShapeFromRegion(patternData, designRegionData, singleShape);
            }
        }

        /// <summary>
        /// Save shape as new file. Caller is responsible of informing the app / current pattern that localized file has been changed into.
        /// Return true if filed was saved sucesfully.
        /// </summary>
        public bool SaveLocalizedSingleShapeAsNewFile(ISingleShape singleShape, string filename)
        {
            IShapeData delocalized;
            // The exporter fills `delocalized` through the out parameter. Its FilePath then
            // receives only the file name part of the target path, with no directory, before the
            // file is written to the full path.
            Lanvemex.DependencyInjectionFactory.GetInstance<Business.IDelocalizer>().ExportSingleShape(singleShape, out delocalized);
            delocalized.MetaData.FilePath = Path.GetFileName(filename);
            return delocalized.SaveFile(filename);
        }

        public void ImportShape(Components.ViewModelFactory.IShapeDataViewModel targetShapeData)
        {
            // A null target returns before any dialog is shown.
            if (targetShapeData == null) return;
            
            //get the filename
            var dlg = new CommonOpenFileDialog();
            dlg.Multiselect = false;
            dlg.AddPlace(KnownFolders.Desktop, FileDialogAddPlaceLocation.Bottom);
            // The dialog opens in the last directory remembered by the shared inter-process store,
            // which is updated after a non-cancelled pick.
            dlg.InitialDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();

            // The first filter lists both extensions joined by ';', so either file type is visible
            // in one view.
            dlg.Filters.Add(new CommonFileDialogFilter("Import files (*.shp, *.dxf)", Constants.ExtensionShp + ";" + Constants.ExtensionDxf));
            dlg.Filters.Add(new CommonFileDialogFilter("SHP file (*.shp)", Constants.ExtensionShp));
            dlg.Filters.Add(new CommonFileDialogFilter("DXF file (*.dxf)", Constants.ExtensionDxf));

            // Only Cancel aborts. Any other result goes on to use FileName.
            if (dlg.ShowDialog() == CommonFileDialogResult.Cancel) return;
            var filename = dlg.FileName;
            Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(filename)); //store the new shape location

            var extTarget = Path.GetExtension(filename);
            // Path.GetExtension returns an empty string, not null, for a name such as "shape".
            // That value matches neither branch, so res stays false and the failure dialog below
            // is shown.
            if (extTarget == null) return; //no file extension

            var res = false;
            var e = string.Empty;

            // Lowercasing means ".SHP" and ".shp" give the same value to compare against the
            // constants.
            var ext = extTarget.ToLower();
            if (ext == Constants.ExtensionShp)
            {
                // Import a SHP single shape
                var importSHP = Lanvemex.DependencyInjectionFactory.GetInstance<IImportSHP>();
                double w; double h;
                importSHP.GetStitchDensityValues(filename, 10d, out w, out h);

                //Import to request a stitchdensity if the shp is a fill
                var importShpDialog = Lanvemex.DependencyInjectionFactory.GetInstance<IImportSHPShapeDialog>();
                importShpDialog.Init(
                    targetShapeData,
                    h, w);
                importShpDialog.DoModal(Application.Current.MainWindow);

                // The SHP import runs only when the dialog ends with Ok and a non-empty density
                // key was chosen. Any other outcome leaves res false, which leads to the failure
                // dialog.
                if (importShpDialog.ExitState == DialogExitState.Ok 
                    && importShpDialog.SelectedStitchDensityKey != Key16.Empty 
                    )
                {
                    // The chosen key is resolved against the target's stitch-density table. A key
                    // with no matching row skips the import.
                    var stitchDensityVM =
                        targetShapeData.GradingDataViewModel.TableStitchDensityViewModel.Items.FirstOrDefault(
                            el => el.Key ==
                                  importShpDialog.SelectedStitchDensityKey);

                    //invalid but not null values
                    if (stitchDensityVM != null)
                    {
                        using (var transaction = new TransactionUnit(TransactionId.ShapeService_ImportShape, true))
                        {
                            // The import receives the target by ref, and its DataItem density is
                            // what gets applied.
                            res = importSHP.ImportM1ShpShape(ref targetShapeData, filename, stitchDensityVM.DataItem);
                        }
                    }
                }

                // The dialog is closed whether or not the import ran.
                importShpDialog.Close();
            }
            else if (ext == Constants.ExtensionDxf)
            {
                // Import a DXF region shape (contains multiple shapes)
                using (var transaction = new TransactionUnit(TransactionId.ShapeService_ImportShape2, true))
                {
                    // `e` receives a text key that is later passed through translation, for the
                    // failure or the warning dialog.
                    res = Lanvemex.DependencyInjectionFactory.GetInstance<IImportDxf>().ImportDxfAama(
                    ref targetShapeData,
                        filename,
                        out e);
                }
            }

            if (!res)
            {
                // A DXF-is-empty entry in FileReport takes precedence: it shows its own error with
                // the error number and returns.
                var error = FileReport.Errors.FirstOrDefault(el => el.ErrorNumber == D1007.DXFFileIsEmpty);
                if (error != null)
                {
                    var taskDialog = new TaskDialog();
                    taskDialog.Icon = TaskDialogStandardIcon.Error;
                    taskDialog.Caption = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.msgbx_err_one_only);
                    taskDialog.InstructionText = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.ShapeService_ImportShape3);
                    taskDialog.Text = string.Format(GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.sintral_err_number), ErrorItem.GetErrorNumberText(error));
                    TaskDialogResult result = taskDialog.Show();
                    return;
                }

                var errMsg = (!string.IsNullOrEmpty(e))
                    ? GlobalizationHelper.GetTranslatedString(e)
                    : string.Empty;

                var taskDialog2 = new TaskDialog();
                taskDialog2.Icon = TaskDialogStandardIcon.Error;
                taskDialog2.Caption = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.msgbx_err_one_only);
                taskDialog2.InstructionText = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.ShapeService_ImportShape3);
                // The first FileReport error, when there is one, is shown in place of the
                // translated `e` text.
                taskDialog2.Text = FileReport.Errors.Any() ? FileReport.Errors.First().ToString() : errMsg;
                TaskDialogResult result2 = taskDialog2.Show();
                return;
            }
            else
            {
                // A successful import that still returned a message key is reported as a warning
                // rather than an error.
                if (!string.IsNullOrEmpty(e))
                {
                    var taskDialog = new TaskDialog();
                    taskDialog.Icon = TaskDialogStandardIcon.Warning;
                    taskDialog.Caption = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.msgbx_wrn_one_only);
                    taskDialog.InstructionText = GlobalizationHelper.GetTranslatedString(Lanvemex.Components.Properties.Text.ShapeService_ImportShape4);
                    taskDialog.Text = GlobalizationHelper.GetTranslatedString(e);

                    TaskDialogResult result = taskDialog.Show();
                }
            }
        }
    }
}
