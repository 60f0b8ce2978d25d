namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Сообщение о смене машины.
    /// </summary>
    public sealed class MachineChangedMessage : Infrastructure.IEventAggregatorMessage
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="machineData"> Данные новой машины. </param>
        public MachineChangedMessage(IMachineData machineData)
        {
            // The reference is stored as given and can be null. Subscribers must check it before
            // use.
            MachineData = machineData;
        }

        /// <summary>
        /// Данные новой машины
        /// </summary>
        public IMachineData MachineData { get; private set; }
    }
}
