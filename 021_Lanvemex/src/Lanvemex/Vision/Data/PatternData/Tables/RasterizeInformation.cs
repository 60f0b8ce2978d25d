/*
 * Keeps rasterize results (shape line keys, steppings in stitches and in cm, and an end position
 * in stitches) as undoable, observable properties. Each setter that sees a new value passes the
 * old and new values to the open transaction, if any, stores the value and raises Changed with the
 * property's id, and Process replays recorded tasks through the same setters. The object has no
 * XML form: Save and Load always throw.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Versioning;

namespace Lanvemex.Vision.Data.PatternData.Tables
{
    internal sealed class RasterizeInformation : IRasterizeInformation
    {
        /// <summary>
        /// Null until set; Clear returns the three arrays to this state.
        /// </summary>
        private Key16[] shapeLineKeys;
        private Position<int>[] steppingsInStitches;
        private Position<double>[] steppingsInCm;
        private Position<int> endPosInStitches;
        private readonly WeakEvent changedEvent = new WeakEvent();
        public RasterizeInformation()
        {
        }

        /// <summary>
        /// Both persistence methods throw InvalidDataContractOperationException, so this data
        /// cannot go through the schema-based save and load path.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            throw new InvalidDataContractOperationException();
        }

        public bool Load(XElement node)
        {
            throw new InvalidDataContractOperationException();
        }

        /// <summary>
        /// Redo takes the task's NewValue and undo its OldValue, assigned through the setter so it
        /// is recorded again and raises Changed; properties of another enum type are ignored.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            if (dataTaskRef.Property is RasterizeInformationProperties)
            {
                switch ((RasterizeInformationProperties)dataTaskRef.Property)
                {
                    case RasterizeInformationProperties.SteppingsInStitches:
                        SteppingsInStitches = processType == ProcessType.Redo ? ((IDataTaskRef<Position<int>[]>)dataTaskRef).NewValue : ((IDataTaskRef<Position<int>[]>)dataTaskRef).OldValue;
                        break;

                    case RasterizeInformationProperties.EndPosInStitches:
                        EndPosInStitches = processType == ProcessType.Redo ? ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue;
                        break;

                    case RasterizeInformationProperties.SteppingsInCm:
                        SteppingsInCm = processType == ProcessType.Redo ? ((IDataTaskRef<Position<double>[]>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>[]>)dataTaskRef).OldValue;
                        break;

                    case RasterizeInformationProperties.ShapeLineKeys:
                        ShapeLineKeys = processType == ProcessType.Redo ? ((IDataTaskRef<Key16[]>)dataTaskRef).NewValue : ((IDataTaskRef<Key16[]>)dataTaskRef).OldValue;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }


        public event EventHandler<EventArgs<RasterizeInformationProperties>> Changed
        {
            add { changedEvent.Add(value); }
            remove { changedEvent.Remove(value); }
        }

        /// <summary>
        /// Sets the three array properties to null through their setters, so each one that was not
        /// already null records an undo task and raises Changed; EndPosInStitches keeps its value.
        /// </summary>
        public void Clear()
        {
            SteppingsInCm = null;
            ShapeLineKeys = null;
            SteppingsInStitches = null;
        }

        public Position<int>[] SteppingsInStitches
        {
            get
            { return steppingsInStitches; }

            set 
            {
                // Arrays compare by reference. A new array with the same contents still counts as
                // a change, while editing elements of the stored array in place records nothing
                // and raises no event, because the setter keeps the caller's reference.
                if (steppingsInStitches != value)
                {
                    AddDataTask(steppingsInStitches, value, RasterizeInformationProperties.SteppingsInStitches);
                    steppingsInStitches = value; 

                    CallPropertyChanged(RasterizeInformationProperties.SteppingsInStitches); 
                }
            }
        }

        public Position<int> EndPosInStitches
        {
            get { return endPosInStitches; }
            set
            {
                if (endPosInStitches != value)
                {
                    AddDataTask(endPosInStitches, value, RasterizeInformationProperties.EndPosInStitches);
                    endPosInStitches = value;

                    CallPropertyChanged(RasterizeInformationProperties.EndPosInStitches);
                }
            }
        }

        public Position<double>[] SteppingsInCm
        {
            get { return steppingsInCm; }
            set
            {
                if (steppingsInCm != value)
                {
                    AddDataTask(steppingsInCm, value, RasterizeInformationProperties.SteppingsInCm);
                    steppingsInCm = value;

                    CallPropertyChanged(RasterizeInformationProperties.SteppingsInCm);
                }
            }
        }

        public Key16[] ShapeLineKeys
        {
            get { return shapeLineKeys; }

            set 
            {
                if (shapeLineKeys != value)
                {
                    AddDataTask(shapeLineKeys, value, RasterizeInformationProperties.ShapeLineKeys);
                    shapeLineKeys = value;

                    CallPropertyChanged(RasterizeInformationProperties.ShapeLineKeys);
                }
            }
        }

        private void CallPropertyChanged(RasterizeInformationProperties propertyId)
        {
            changedEvent.FireEvent(this, new EventArgs<RasterizeInformationProperties>(propertyId));
        }

        /// <summary>
        /// Records whenever a transaction manager exists and a transaction is open; there is no
        /// modifier check here and nothing is marked modified.
        /// </summary>
        private void AddDataTask<T>(T oldValue, T newValue, Enum propertyId)
        {
            ITransactionManager transaction = TransactionManager.Instance;
            if (transaction == null)
                return;
            transaction.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, propertyId);
        }
    }
}
