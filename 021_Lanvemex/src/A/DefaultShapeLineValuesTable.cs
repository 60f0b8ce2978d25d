using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Reflection;
using System.Xml.Linq;

namespace A
{
    /// <summary>
    /// Значения по умолчанию для линий формы вязания.
    /// </summary>
    internal sealed class DefaultShapeLineValuesTable : IDefaultShapeLineValues
    {
        /// <summary>
        /// Обработчик событий, который действует как мультиканальный делегат.
        /// </summary>
        private readonly WeakEvent _Changed = new WeakEvent();
        /// <summary>
        /// Изменение очереди объекта.
        /// </summary>
        private readonly IModifyEnqueue _ModifyEnqueue;
        /// <summary>
        /// Объект нехватки (кнопка сужения).
        /// </summary>
        private UnionKeyOrId _BindOffKnittingElement = (UnionKeyOrId)Guid.Empty;
        /// <summary>
        /// Изменение скорости стиля, на который влияет снижение.
        /// </summary>
        private ushort _FadeOutWidth = 0;
        /// <summary>
        /// Заполнение формы, влияющее на снижение.
        /// </summary>
        private UnionKeyOrId _FadeOutFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
        /// <summary>
        /// Сужение вида (сужение).
        /// </summary>
        private ShapeNarrowingLook _NarrowingShapeNarrowingLook = ShapeNarrowingLook.Off;
        /// <summary>
        /// Сужение ширины стиля.
        /// </summary>
        private ushort _NarrowingWidth = 0;
        /// <summary>
        /// Сужение количества.
        /// </summary>
        private int _NarrowingIncrease = 0;
        /// <summary>
        /// Сужение заполнения формы.
        /// </summary>
        private UnionKeyOrId _NarrowingFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
        /// <summary>
        /// Возьми вид (взял).
        /// </summary>
        private ShapeOverlapWidthWidening _WideningShapeOverlapWidthWidening = ShapeOverlapWidthWidening.Off;
        /// <summary>
        /// Берите ширину стиля.
        /// </summary>
        private ushort _WideningWidth = 0;
        /// <summary>
        /// Возьмите в количественном выражении.
        /// </summary>
        private int _WideningIncrease = 0;
        /// <summary>
        /// Возьмите заполнение формы.
        /// </summary>
        private UnionKeyOrId _WideningFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
        /// <summary>
        /// Заполнение формы, влияющее на сужение.
        /// </summary>
        private UnionKeyOrId _MultiStepNarrowingFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
        /// <summary>
        /// Берите заполнение формы.
        /// </summary>
        private UnionKeyOrId _MultiStepWideningFillingUnionKeyOrId;
        /// <summary>
        /// Сужение / эластичная таблица ключей элементов.
        /// </summary>
        private Key16 _RangeAttributeTableItemKey;
        /// <summary>
        /// Завяжите от ширины ступени.
        /// </summary>
        private ushort _BindingOffFromStepWidth = 0;
        /// <summary>
        /// Тип ребра.
        /// </summary>
        private RibType _RibType = RibType.Normal;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="modifyEnqueue">Изменение очереди объекта.</param>
        public DefaultShapeLineValuesTable(IModifyEnqueue modifyEnqueue)
        {
            // May be null; every setter checks for null before calling Enqueue, so a table built
            // without a queue still stores values and raises Changed.
            _ModifyEnqueue = modifyEnqueue;
        }
        /// <summary>
        /// Скопируйте и верните.
        /// </summary>
        /// <param name="target">Назначение копирования.</param>
        public void CopyTo(IDefaultShapeLineValues target)
        {
            // Goes through the target's public setters, so a target of this type records an undo
            // step, enqueues and raises Changed for each value that differs. Values that are
            // already equal are skipped by its setters.
            target.BindOffKnittingElement = _BindOffKnittingElement;
            target.FadeOutWidth = _FadeOutWidth;
            target.FadeOutFillingUnionKeyOrId = _FadeOutFillingUnionKeyOrId;
            target.NarrowingShapeNarrowingLook = _NarrowingShapeNarrowingLook;
            target.NarrowingWidth = _NarrowingWidth;
            target.NarrowingIncrease = _NarrowingIncrease;
            target.NarrowingFillingUnionKeyOrId = _NarrowingFillingUnionKeyOrId;
            target.WideningShapeOverlapWidthWidening = _WideningShapeOverlapWidthWidening;
            target.WideningWidth = _WideningWidth;
            target.WideningIncrease = _WideningIncrease;
            target.WideningFillingUnionKeyOrId = _WideningFillingUnionKeyOrId;
            target.MultiStepNarrowingFillingUnionKeyOrId = _MultiStepNarrowingFillingUnionKeyOrId;
            target.MultiStepWideningFillingUnionKeyOrId = _MultiStepWideningFillingUnionKeyOrId;
            target.RangeAttributeTableItemKey = _RangeAttributeTableItemKey;
            target.BindingOffFromStepWidth = _BindingOffFromStepWidth;
            target.RibType = _RibType;
        }
        /// <summary>
        /// Очищать.
        /// </summary>
        public void Clear()
        {
            // по умолчанию устанавливается значение по умолчанию
            _BindOffKnittingElement = (UnionKeyOrId)Guid.Empty;
            // Writes the fields directly, so no undo step is recorded, nothing is enqueued and
            // Changed is not raised. Load relies on this to reset before parsing.
            _FadeOutWidth = 0;
            _FadeOutFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
            _NarrowingShapeNarrowingLook = ShapeNarrowingLook.Off;
            _NarrowingWidth = 0;
            _NarrowingIncrease = 0;
            _NarrowingFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
            _WideningShapeOverlapWidthWidening = ShapeOverlapWidthWidening.Off;
            _WideningWidth = 0;
            _WideningIncrease = 0;
            _WideningFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
            _MultiStepNarrowingFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
            _MultiStepWideningFillingUnionKeyOrId = (UnionKeyOrId)Guid.Empty;
            // Key16.Empty matches the default Save checks for: a key of 0 is not written.
            _RangeAttributeTableItemKey = Key16.Empty;
            _BindingOffFromStepWidth = 0;
            _RibType = RibType.Normal;
        }
        /// <summary>
        /// The values the grading properties set by their key (the sides' start values, looks and
        /// elements, the maximum stitches and the step length), which none of the values above holds,
        /// and the key of the values' own element.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, UnionKeyOrId> _Keys = new System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, UnionKeyOrId>();
        private readonly System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, ushort> _UInt16Values = new System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, ushort>();
        private readonly System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, ShapeNarrowingLook> _Looks = new System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties, ShapeNarrowingLook>();
        private UnionKeyOrId _Key = (UnionKeyOrId)Guid.Empty;

        /// <summary>
        /// Sets the key of the values' own element.
        /// </summary>
        public void SetKey(UnionKeyOrId key)
        {
            _Key = key;
        }

        /// <summary>
        /// Sets the element key of the given value.
        /// </summary>
        public void SetKey(Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties property, UnionKeyOrId key)
        {
            _Keys[property] = key;
        }

        /// <summary>
        /// Sets the number of the given value.
        /// </summary>
        public void SetUInt16Property(Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties property, uint value)
        {
            _UInt16Values[property] = (ushort)value;
        }

        /// <summary>
        /// Sets the narrowing look of the given value.
        /// </summary>
        public void SetShapeNarrowingLook(Lanvemex.Components.Data.PatternData.Grading.DefaultValuesShapeLineProperties property, ShapeNarrowingLook look)
        {
            _Looks[property] = look;
        }

        /// <summary>
        /// Sets the rib the line ends with: the values' rib type.
        /// </summary>
        public void SetRippEnd(RibType ribType)
        {
            RibType = ribType;
        }

        /// <summary>
        /// Делегат события, вызванного изменением значения атрибута по умолчанию в форме вязания.
        /// </summary>
        public event EventHandler<EventArgs<DefaultShapeLineValuesProperties>> Changed
        {
            // Handlers are kept in a WeakEvent rather than a plain delegate field.
            add { _Changed.Add(value); }
            remove { _Changed.Remove(value); }
        }
        /// <summary>
        /// Объект нехватки (кнопка сужения).
        /// </summary>
        public UnionKeyOrId BindOffKnittingElement
        {
            get { return _BindOffKnittingElement; }
            set
            {
                // Assigning the current value does nothing: no undo step, no enqueue, no event.
                // Process depends on this when it replays a value that is already in place.
                if (_BindOffKnittingElement != value)
                {
                    // Must come before the assignment, because the undo step needs the value as it
                    // was before the change.
                    OnChanging(_BindOffKnittingElement, value, DefaultShapeLineValuesProperties.BindOffKnittingElement);

                    _BindOffKnittingElement = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    // Raised last, so handlers reading the property see the new value.
                    OnChanged(DefaultShapeLineValuesProperties.BindOffKnittingElement);
                }
            }
        }
        /// <summary>
        /// Изменение скорости стиля, на который влияет снижение.
        /// </summary>
        public ushort FadeOutWidth
        {
            get { return _FadeOutWidth; }
            set
            {
                if (_FadeOutWidth != value)
                {
                    OnChanging(_FadeOutWidth, value, DefaultShapeLineValuesProperties.FadeOutWidth);

                    _FadeOutWidth = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.FadeOutWidth);
                }
            }
        }
        /// <summary>
        /// Заполнение формы, влияющее на снижение.
        /// </summary>
        public UnionKeyOrId FadeOutFillingUnionKeyOrId
        {
            get { return _FadeOutFillingUnionKeyOrId; }
            set
            {
                if (_FadeOutFillingUnionKeyOrId != value)
                {
                    OnChanging(_FadeOutFillingUnionKeyOrId, value, DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId);

                    _FadeOutFillingUnionKeyOrId = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId);
                }
            }
        }
        /// <summary>
        /// Сужение вида (сужение).
        /// </summary>
        public ShapeNarrowingLook NarrowingShapeNarrowingLook
        {
            get { return _NarrowingShapeNarrowingLook; }
            set
            {
                if (_NarrowingShapeNarrowingLook != value)
                {
                    OnChanging(_NarrowingShapeNarrowingLook, value, DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook);

                    _NarrowingShapeNarrowingLook = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook);
                }
            }
        }
        /// <summary>
        /// Сужение ширины стиля.
        /// </summary>
        public ushort NarrowingWidth
        {
            get { return _NarrowingWidth; }
            set
            {
                if (_NarrowingWidth != value)
                {
                    OnChanging(_NarrowingWidth, value, DefaultShapeLineValuesProperties.NarrowingWidth);

                    _NarrowingWidth = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.NarrowingWidth);
                }
            }
        }
        /// <summary>
        /// Сужение количества.
        /// </summary>
        public int NarrowingIncrease
        {
            get { return _NarrowingIncrease; }
            set
            {
                if (_NarrowingIncrease != value)
                {
                    OnChanging(_NarrowingIncrease, value, DefaultShapeLineValuesProperties.NarrowingIncrease);

                    _NarrowingIncrease = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.NarrowingIncrease);
                }
            }
        }
        /// <summary>
        /// Сужение заполнения формы.
        /// </summary>
        public UnionKeyOrId NarrowingFillingUnionKeyOrId
        {
            get { return _NarrowingFillingUnionKeyOrId; }
            set
            {
                if (_NarrowingFillingUnionKeyOrId != value)
                {
                    OnChanging(_NarrowingFillingUnionKeyOrId, value, DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId);

                    _NarrowingFillingUnionKeyOrId = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId);
                }
            }
        }
        /// <summary>
        /// Возьми вид (взял).
        /// </summary>
        public ShapeOverlapWidthWidening WideningShapeOverlapWidthWidening
        {
            get { return _WideningShapeOverlapWidthWidening; }
            set
            {
                if (_WideningShapeOverlapWidthWidening != value)
                {
                    OnChanging(_WideningShapeOverlapWidthWidening, value, DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening);

                    _WideningShapeOverlapWidthWidening = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening);
                }
            }
        }
        /// <summary>
        /// Берите ширину стиля.
        /// </summary>
        public ushort WideningWidth
        {
            get { return _WideningWidth; }
            set
            {
                if (_WideningWidth != value)
                {
                    OnChanging(_WideningWidth, value, DefaultShapeLineValuesProperties.WideningWidth);

                    _WideningWidth = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.WideningWidth);
                }
            }
        }
        /// <summary>
        /// Возьмите в количественном выражении.
        /// </summary>
        public int WideningIncrease
        {
            get { return _WideningIncrease; }
            set
            {
                if (_WideningIncrease != value)
                {
                    OnChanging(_WideningIncrease, value, DefaultShapeLineValuesProperties.WideningIncrease);

                    _WideningIncrease = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.WideningIncrease);
                }
            }
        }
        /// <summary>
        /// Возьмите заполнение формы.
        /// </summary>
        public UnionKeyOrId WideningFillingUnionKeyOrId
        {
            get { return _WideningFillingUnionKeyOrId; }
            set
            {
                if (_WideningFillingUnionKeyOrId != value)
                {
                    OnChanging(_WideningFillingUnionKeyOrId, value, DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId);

                    _WideningFillingUnionKeyOrId = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId);
                }
            }
        }
        /// <summary>
        /// Заполнение формы, влияющее на сужение.
        /// </summary>
        public UnionKeyOrId MultiStepNarrowingFillingUnionKeyOrId
        {
            get { return _MultiStepNarrowingFillingUnionKeyOrId; }
            set
            {
                if (_MultiStepNarrowingFillingUnionKeyOrId != value)
                {
                    OnChanging(_MultiStepNarrowingFillingUnionKeyOrId, value, DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId);

                    _MultiStepNarrowingFillingUnionKeyOrId = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId);
                }
            }
        }
        /// <summary>
        /// Берите заполнение формы.
        /// </summary>
        public UnionKeyOrId MultiStepWideningFillingUnionKeyOrId
        {
            get { return _MultiStepWideningFillingUnionKeyOrId; }
            set
            {
                if (_MultiStepWideningFillingUnionKeyOrId != value)
                {
                    OnChanging(_MultiStepWideningFillingUnionKeyOrId, value, DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId);

                    _MultiStepWideningFillingUnionKeyOrId = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId);
                }
            }
        }
        /// <summary>
        /// Сужение / эластичная таблица ключей элементов.
        /// </summary>
        public Key16 RangeAttributeTableItemKey
        {
            get { return _RangeAttributeTableItemKey; }
            set
            {
                // Compares only Key, not the whole struct. A value with the same Key but other
                // differing parts is ignored, and no undo step is recorded for it.
                if (_RangeAttributeTableItemKey.Key != value.Key)
                {
                    OnChanging(_RangeAttributeTableItemKey, value, DefaultShapeLineValuesProperties.RangeAttributeTableItemKey);

                    _RangeAttributeTableItemKey = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.RangeAttributeTableItemKey);
                }
            }
        }
        /// <summary>
        /// Завяжите от ширины ступени.
        /// </summary>
        public ushort BindingOffFromStepWidth
        {
            get { return _BindingOffFromStepWidth; }
            set
            {
                if (_BindingOffFromStepWidth != value)
                {
                    OnChanging(_BindingOffFromStepWidth, value, DefaultShapeLineValuesProperties.BindingOffFromStepWidth);

                    _BindingOffFromStepWidth = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.BindingOffFromStepWidth);
                }
            }
        }
        /// <summary>
        /// Тип ребра.
        /// </summary>
        public RibType RibType
        {
            get { return _RibType; }
            set
            {
                if (_RibType != value)
                {
                    OnChanging(_RibType, value, DefaultShapeLineValuesProperties.RibType);

                    _RibType = value;

                    // Запустить
                    if (_ModifyEnqueue != null)
                        _ModifyEnqueue.SetModified();

                    OnChanged(DefaultShapeLineValuesProperties.RibType);
                }
            }
        }
        /// <summary>
        /// Возникает событие "Изменение".
        /// </summary>
        /// <param name="properties">Изменившиеся свойства.</param>
        private void OnChanged(DefaultShapeLineValuesProperties properties)
        {
            // Allocates new event args on each call; the argument names only the single property
            // that changed.
            _Changed.FireEvent(this, new EventArgs<DefaultShapeLineValuesProperties>(properties));
        }
        /// <summary>
        /// Обработать.
        /// </summary>
        /// <param name="dataTaskRef">Данные Taskref.</param>
        /// <param name="processType">Тип процесса.</param>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Получить изменённое свойство
            var property = dataTaskRef.Property as DefaultShapeLineValuesProperties?;

            // A Tag that is missing or not a DefaultShapeLineValuesProperties gives null here, and
            // the call does nothing.
            if (property.HasValue)
            {
                // Each case casts to IDataTaskRef of the property's own type. The type passed to
                // OnChanging for that property must match, or the cast throws
                // InvalidCastException.
                switch (property.Value)
                {
                    case DefaultShapeLineValuesProperties.BindOffKnittingElement:
                        // Redo applies NewValue and any other process type applies OldValue. The
                        // assignment goes through the public setter, so Changed is raised and
                        // Enqueue is called as for a user edit.
                        BindOffKnittingElement = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.FadeOutWidth:
                        FadeOutWidth = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId:
                        FadeOutFillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook:
                        NarrowingShapeNarrowingLook = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeNarrowingLook>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeNarrowingLook>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.NarrowingWidth:
                        NarrowingWidth = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.NarrowingIncrease:
                        NarrowingIncrease = processType == ProcessType.Redo ? ((IDataTaskRef<Int32>)dataTaskRef).NewValue : ((IDataTaskRef<Int32>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId:
                        NarrowingFillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening:
                        WideningShapeOverlapWidthWidening = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeOverlapWidthWidening>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeOverlapWidthWidening>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.WideningWidth:
                        WideningWidth = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.WideningIncrease:
                        WideningIncrease = processType == ProcessType.Redo ? ((IDataTaskRef<Int32>)dataTaskRef).NewValue : ((IDataTaskRef<Int32>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId:
                        WideningFillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId:
                        MultiStepNarrowingFillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId:
                        MultiStepWideningFillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.RangeAttributeTableItemKey:
                        RangeAttributeTableItemKey = processType == ProcessType.Redo ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.BindingOffFromStepWidth:
                        BindingOffFromStepWidth = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case DefaultShapeLineValuesProperties.RibType:
                        RibType = processType == ProcessType.Redo ? ((IDataTaskRef<RibType>)dataTaskRef).NewValue : ((IDataTaskRef<RibType>)dataTaskRef).OldValue; break;
                    // Reached for an enum member that has no case here. A new property added to
                    // DefaultShapeLineValuesProperties needs a case in this switch as well.
                    default:
                        // произошла ошибка
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// Добавляет строку операции таблицы аннулирования.
        /// </summary>
        /// <param name="oldValue">Значение действительно с момента отмены.</param>
        /// <param name="newValue">Значение, действительное для перехода.</param>
        /// <param name="tagValue">Орган, который переносит данные.</param>
        private void OnChanging<T>(T oldValue, T newValue, Enum tagValue)
        {
            // Получите интерфейс для управления транзакциями и добавьте его операцию в таблицу отмены, если он открыт
            var transactionManager = TransactionManager.Instance;
            // With no global transaction manager, the change is applied but nothing is recorded
            // for undo.
            if (transactionManager == null) return;
            // Records only when a transaction is open. Changes made outside a transaction cannot
            // be undone.
            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, tagValue);
        }
        /// <summary>
        /// Сохраните его в формате файла.
        /// </summary>
        /// <param name="schema">Управление версиями форматов файлов.</param>
        /// <param name="targetNode">Целевой узел.</param>
        /// <remarks>Узлами, которые читают данные, вызывающие этот метод, являются <see cref="Load"/>.</remarks>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Если версия формата файла устарела
            if ((PatternDataSchema)schema.GetVersion(UOV.DefaultShapeLineValues) == PatternDataSchema.None) return null;
            // The version is written before any values, so Load can choose how to parse the node.
            targetNode.SetElementValue(TAG.SchemaVersion.ToString(), schema.GetVersion(UOV.DefaultShapeLineValues));
            // Действительный формат файла
            switch ((PatternDataSchema)schema.GetVersion(UOV.DefaultShapeLineValues))
            {
                // Save only handles this one version. Any other non-None version reaches the
                // default branch and throws.
                case PatternDataSchema.D1_20120702_03_00_00_00:
                    // Если значение не пустое
                    if (!_BindOffKnittingElement.IsEmpty)
                    {
                        // Only non-empty values are written. Load calls Clear first, so an absent
                        // tag reads back as the default.
                        targetNode.SetElementValue(TAG.BindOffKnittingElement.ToString(), _BindOffKnittingElement);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_BindOffKnittingElement);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            // The old unique ID from the allocation table is stored next to the
                            // current value when the lookup finds one. Load skips these tags.
                            targetNode.SetElementValue(TAG.BindOffKnittingElementOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // если '' _RangeAttributeTableItemKey.Key '' не равно '' 0 ''
                    if (_RangeAttributeTableItemKey.Key != 0)
                    {
                        // Key 0 is the cleared value and is left out, the same rule the setter
                        // uses when it compares Key only.
                        targetNode.SetElementValue(TAG.RangeAttributeTableItemKey.ToString(), _RangeAttributeTableItemKey);
                    }
                    // если '' _FadeOutWidth '' составляет не '' 0 ''
                    if (_FadeOutWidth != 0)
                    {
                        // Each value is written only when it differs from the value Clear sets.
                        // Changing a default in Clear means changing the matching check here.
                        targetNode.SetElementValue(TAG.FadeOutWidth.ToString(), _FadeOutWidth);
                    }
                    // Если значение не пустое
                    if (!_FadeOutFillingUnionKeyOrId.IsEmpty)
                    {
                        targetNode.SetElementValue(TAG.FadeOutFillingUnionKeyOrId.ToString(), _FadeOutFillingUnionKeyOrId);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_FadeOutFillingUnionKeyOrId);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            targetNode.SetElementValue(TAG.FadeOutFillingUnionKeyOrIdOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // если '' _NarrowingShapeNarrowingLook '' не '' ShapeNarrowingLook.Off ''
                    if (_NarrowingShapeNarrowingLook != ShapeNarrowingLook.Off)
                    {
                        targetNode.SetElementValue(TAG.NarrowingShapeNarrowingLook.ToString(), _NarrowingShapeNarrowingLook);
                    }
                    // если '' _RibType '' не '' RibType.Normal ''
                    if (_RibType != RibType.Normal)
                    {
                        targetNode.SetElementValue(TAG.RibType.ToString(), _RibType);
                    }
                    // если '' _NarrowingWidth '' не '' 0 ''
                    if (_NarrowingWidth != 0)
                    {
                        targetNode.SetElementValue(TAG.NarrowingWidth.ToString(), _NarrowingWidth);
                    }
                    // если '' _NarrowingIncrease '' не '' 0 ''
                    if (_NarrowingIncrease != 0)
                    {
                        targetNode.SetElementValue(TAG.NarrowingIncrease.ToString(), _NarrowingIncrease);
                    }
                    // Если значение не пустое
                    if (!_NarrowingFillingUnionKeyOrId.IsEmpty)
                    {
                        targetNode.SetElementValue(TAG.NarrowingFillingUnionKeyOrId.ToString(), _NarrowingFillingUnionKeyOrId);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_NarrowingFillingUnionKeyOrId);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            targetNode.SetElementValue(TAG.NarrowingFillingUnionKeyOrIdOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // если '' _WideningShapeOverlapWidthWidening '' не '' ShapeOverlapWidthWidening.Off ''
                    if (_WideningShapeOverlapWidthWidening != ShapeOverlapWidthWidening.Off)
                    {
                        targetNode.SetElementValue(TAG.WideningShapeOverlapWidthWidening.ToString(), _WideningShapeOverlapWidthWidening);
                    }
                    // если '' _WideningWidth '' не '' 0 ''
                    if (_WideningWidth != 0)
                    {
                        targetNode.SetElementValue(TAG.WideningWidth.ToString(), _WideningWidth);
                    }
                    // если '' _WideningIncrease '' не '' 0 ''
                    if (_WideningIncrease != 0)
                    {
                        targetNode.SetElementValue(TAG.WideningIncrease.ToString(), _WideningIncrease);
                    }
                    // Если значение не пустое
                    if (!_WideningFillingUnionKeyOrId.IsEmpty)
                    {
                        targetNode.SetElementValue(TAG.WideningFillingUnionKeyOrId.ToString(), _WideningFillingUnionKeyOrId);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_WideningFillingUnionKeyOrId);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            targetNode.SetElementValue(TAG.WideningFillingUnionKeyOrIdOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // Если значение не пустое
                    if (!_MultiStepNarrowingFillingUnionKeyOrId.IsEmpty)
                    {
                        targetNode.SetElementValue(TAG.MultiStepNarrowingFillingUnionKeyOrId.ToString(), _MultiStepNarrowingFillingUnionKeyOrId);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_MultiStepNarrowingFillingUnionKeyOrId);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            targetNode.SetElementValue(TAG.MultiStepNarrowingFillingUnionKeyOrIdOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // Если значение не пустое
                    if (!_MultiStepWideningFillingUnionKeyOrId.IsEmpty)
                    {
                        targetNode.SetElementValue(TAG.MultiStepWideningFillingUnionKeyOrId.ToString(), _MultiStepWideningFillingUnionKeyOrId);
                        // Получить таблицу управления элементами вязания
                        var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // Найдите идентификатор типа элемента вязания из элементов вязания по умолчанию
                        UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(_MultiStepWideningFillingUnionKeyOrId);
                        // Если '' unionKeyOrId.HasValue '' истинно
                        if (unionKeyOrId.HasValue)
                        {
                            targetNode.SetElementValue(TAG.MultiStepWideningFillingUnionKeyOrIdOldUniqueId.ToString(), unionKeyOrId.Value);
                        }
                    }
                    // Если '' _BindingOffFromStepWidth '' не '' 0 ''
                    if (_BindingOffFromStepWidth != 0)
                    {
                        targetNode.SetElementValue(TAG.BindingOffFromStepWidth.ToString(), _BindingOffFromStepWidth);
                    }
                    // Every field in CopyTo and Clear has a write here. A new field needs a write
                    // here too, or it is lost when saved.
                    break;
                // неверные данные
                default: throw new ArgumentException(string.Format("{0}に間違ってるデータが渡された。{1}", GetType(), (PatternDataSchema)schema.GetVersion(UOV.DefaultShapeLineValues)));
            }
            // Вернуть узел, только если в нём есть данные
            if (targetNode.HasElements || targetNode.HasAttributes) return targetNode;
            // Returns null when the node has no children and no attributes, so callers must handle
            // a null result.
            return null;
        }
        /// <summary>
        /// Читать из формата файла.
        /// </summary>
        /// <param name = "node">Узел для получения данных.</param>
        /// <returns>
        ///       * True: данные прочитаны.
        ///       * False: версия формата файла не найдена.
        /// </returns>
        /// <remarks>Узлами, которые хранят данные, вызывающие этот метод, являются <see cref="Save"/>.</remarks>
        public bool Load(XElement node)
        {
            // Если это проблема с версией формата файла
            var schemaVersion_tmp = (int?)node.Element(TAG.SchemaVersion.ToString());
            // A missing or non-integer version is reported as an invalid version, and false is
            // returned without touching the current values.
            if (schemaVersion_tmp.HasValue)
            {
                var schemaVersion = schemaVersion_tmp.Value;
                #region Текущий формат файла
                // Accepts several versions, including ones Save never writes. Data for all of them
                // is read with the same tag set.
                if (schemaVersion == (int)PatternDataSchema.D1_20120702_03_00_00_00
                    || schemaVersion == (int)PatternDataSchema.D1_20141224_3_4_99
                    || schemaVersion == (int)PatternDataSchema.D1_20161114_3_18_00
                    || schemaVersion == (int)PatternDataSchema.D1_20170525_3_21_00
                    || schemaVersion == (int)PatternDataSchema.P2_2_18)
                {
                    // Сбросить значения по умолчанию
                    Clear();
                    // Перебор элементов узла
                    foreach (var element in node.Elements())
                    {
                        // Tag names are matched case-sensitively against the TAG member names. The
                        // numbers assigned to the members are not used for matching, but they must
                        // stay unique and should not be renumbered.
                        TAG parsedTag;
                        // Если этот тег анализируется и является разумным
                        if (Enum.TryParse(element.Name.LocalName, false, out parsedTag))
                        {
                            switch (parsedTag)
                            {
                                // These tags are known but carry nothing to load: the version was
                                // already read, the old-ID tags are only extra output from Save,
                                // and the Reserved tags are unused.
                                case TAG.SchemaVersion:// @по умолчанию
                                case TAG.BindOffKnittingElementOldUniqueId:
                                case TAG.FadeOutFillingUnionKeyOrIdOldUniqueId:
                                case TAG.NarrowingFillingUnionKeyOrIdOldUniqueId:
                                case TAG.WideningFillingUnionKeyOrIdOldUniqueId:
                                case TAG.MultiStepNarrowingFillingUnionKeyOrIdOldUniqueId:
                                case TAG.MultiStepWideningFillingUnionKeyOrIdOldUniqueId:
                                case TAG.Reserved1:
                                case TAG.Reserved2:
                                    break;
                                case TAG.BindOffKnittingElement:
                                    // Parsing writes straight into the field without going through
                                    // the setter, so loading records no undo step, does not
                                    // enqueue and raises no Changed.
                                    if (UnionKeyOrId.TryParse(element.Value, out _BindOffKnittingElement) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.RangeAttributeTableItemKey:
                                    if (KeyHelper.TryParse(element.Value, out _RangeAttributeTableItemKey) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.FadeOutWidth:
                                    // A value that does not parse as UInt16, including one above
                                    // 65535 or below 0, is reported as an invalid property.
                                    if (ushort.TryParse(element.Value, out _FadeOutWidth) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.FadeOutFillingUnionKeyOrId:
                                    if (UnionKeyOrId.TryParse(element.Value, out _FadeOutFillingUnionKeyOrId) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.NarrowingShapeNarrowingLook:
                                    // If Enum.TryParse fails, its out parameter leaves the field
                                    // at default(T). A failed read therefore does not always keep
                                    // the value that Clear set.
                                    if (Enum.TryParse(element.Value, out _NarrowingShapeNarrowingLook) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.RibType:
                                    if (Enum.TryParse(element.Value, out _RibType) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.NarrowingWidth:
                                    if (ushort.TryParse(element.Value, out _NarrowingWidth) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.NarrowingIncrease:
                                    // The Increase values are Int32, so negative numbers are
                                    // accepted here.
                                    if (int.TryParse(element.Value, out _NarrowingIncrease) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.BindingOffFromStepWidth:
                                    if (ushort.TryParse(element.Value, out _BindingOffFromStepWidth) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.NarrowingFillingUnionKeyOrId:
                                    if (UnionKeyOrId.TryParse(element.Value, out _NarrowingFillingUnionKeyOrId) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.WideningShapeOverlapWidthWidening:
                                    if (Enum.TryParse(element.Value, out _WideningShapeOverlapWidthWidening) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.WideningWidth:
                                    if (ushort.TryParse(element.Value, out _WideningWidth) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.WideningIncrease:
                                    if (int.TryParse(element.Value, out _WideningIncrease) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.WideningFillingUnionKeyOrId:
                                    if (UnionKeyOrId.TryParse(element.Value, out _WideningFillingUnionKeyOrId) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;

                                case TAG.MultiStepNarrowingFillingUnionKeyOrId:
                                    if (UnionKeyOrId.TryParse(element.Value, out _MultiStepNarrowingFillingUnionKeyOrId) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                case TAG.MultiStepWideningFillingUnionKeyOrId:
                                    if (UnionKeyOrId.TryParse(element.Value, out _MultiStepWideningFillingUnionKeyOrId) == false)
                                    {
                                        // сообщение об ошибке
                                        FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.Invalid_Property);
                                    }
                                    break;
                                // Неиспользуемая нода
                                default: FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.Unused_Node); break;
                            }
                        }
                        else
                        {
                            // Reached for element names that are not TAG members. The version is
                            // read again here to decide whether to warn.
                            var unknownLakeVersion = (int?)node.Element(TAG.SchemaVersion.ToString());
                            // Если данные из будущей версии не могут быть прочитаны, не регистрируйте предупреждение.
                            if (unknownLakeVersion < (int)PatternDataSchema.D1_20120702_03_00_00_00 || !unknownLakeVersion.HasValue)
                            {
                                // неиспользованный узел предупреждающее сообщение.
                                FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.Unused_Node);
                            }
                        }
                    }
                }
                #endregion
                #region Ошибка формата файла
                else
                {
                    // A version that is present but not in the list is not reported to the file
                    // report; it throws with the type, method and version number.
                    throw new ArgumentException(string.Format("{0}.{1} : {2}", GetType().Name, MethodInfo.GetCurrentMethod().Name, schemaVersion));
                }
                #endregion
            }
            else
            {
                // сообщение об ошибке
                FileReport.AddError(node.Name.LocalName, TAG.SchemaVersion.ToString(), ErrorType.Invalid_Version);
                // False means only that the version tag was missing; the fields were not cleared.
                return false;
            }
            // True even when single values failed to parse; those failures are reported to the
            // FileReportManager instead.
            return true;
        }
        /// <summary>
        /// Тег данных XML при сохранении файла.
        /// </summary>
        private enum TAG
        {
            /// <summary>
            /// Запись версии данных и формат файла.
            /// </summary>
            SchemaVersion = 0,
            /// <summary>
            /// Объект нехватки (кнопка сужения).
            /// </summary>
            BindOffKnittingElement = 13,
            /// <summary>
            /// Изменение скорости стиля, на который влияет снижение.
            /// </summary>
            FadeOutWidth = 8,
            /// <summary>
            /// Заполнение формы, влияющее на снижение.
            /// </summary>
            FadeOutFillingUnionKeyOrId = 15,
            /// <summary>
            /// Сужение вида (сужение).
            /// </summary>
            NarrowingShapeNarrowingLook = 19,
            /// <summary>
            /// Сужение ширины стиля.
            /// </summary>
            NarrowingWidth = 20,
            /// <summary>
            /// Сужение количества.
            /// </summary>
            NarrowingIncrease = 21,
            /// <summary>
            /// Сужение / эластичная таблица ключей элементов.
            /// </summary>
            RangeAttributeTableItemKey = 11,
            /// <summary>
            /// Завяжите от ширины ступени.
            /// </summary>
            BindingOffFromStepWidth = 22,
            /// <summary>
            /// Тип ребра.
            /// </summary>
            RibType = 23,
            /// <summary>
            /// Сужение заполнения формы.
            /// </summary>
            NarrowingFillingUnionKeyOrId = 14,
            /// <summary>
            /// Берите заполнение формы.
            /// </summary>
            WideningFillingUnionKeyOrId = 16,
            /// <summary>
            /// Заполнение формы, влияющее на сужение.
            /// </summary>
            MultiStepNarrowingFillingUnionKeyOrId = 17,
            /// <summary>
            /// Берите заполнение формы.
            /// </summary>
            MultiStepWideningFillingUnionKeyOrId = 18,
            /// <summary>
            /// Объект недостаточности (старый уникальный идентификатор)
            /// </summary>
            BindOffKnittingElementOldUniqueId = 1,
            /// <summary>
            /// Заполнение формы, влияющее на снижение (старый уникальный идентификатор)
            /// </summary>
            FadeOutFillingUnionKeyOrIdOldUniqueId = 2,
            /// <summary>
            /// Сужение заполнения формы (старый уникальный идентификатор)
            /// </summary>
            NarrowingFillingUnionKeyOrIdOldUniqueId = 3,
            /// <summary>
            /// Бери вид (бери).
            /// </summary>
            WideningShapeOverlapWidthWidening = 7,
            /// <summary>
            /// Берите ширину стиля.
            /// </summary>
            WideningWidth = 5,
            /// <summary>
            /// Берите в количественном выражении.
            /// </summary>
            WideningIncrease = 6,
            /// <summary>
            /// Заполнение формы при приеме (старый уникальный идентификатор)
            /// </summary>
            WideningFillingUnionKeyOrIdOldUniqueId = 4,
            /// <summary>
            /// Заполнение формы, влияющее на сужение (старый уникальный идентификатор)
            /// </summary>
            MultiStepNarrowingFillingUnionKeyOrIdOldUniqueId = 9,
            /// <summary>
            /// Берите заполнение формы (старый уникальный идентификатор)
            /// </summary>
            MultiStepWideningFillingUnionKeyOrIdOldUniqueId = 10,
            /// <summary>
            /// Не используется.
            /// </summary>
            Reserved1 = 12,
            /// <summary>
            /// Не используется.
            /// </summary>
            Reserved2 = 24,
        }

        /// <summary>
        /// The context the values are kept for, kept as set.
        /// </summary>
        public ushort ContextKey { get; set; }

        /// <summary>The key of the element's left line that is not to be edited; kept as set.</summary>
        public Key16 Left { get; set; }

        /// <summary>The knitting element of a line that names none of its own; kept as set.</summary>
        public UnionKeyOrId KnittingElement { get; set; }
    }
}
