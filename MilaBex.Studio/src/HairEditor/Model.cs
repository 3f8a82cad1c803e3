/*
 * Tracks which hair transferable the active model currently uses and notifies listeners when its
 * id changes. The constructor picks an initial hair transferable type from the active model. The
 * id is then recomputed from that type whenever the type is set explicitly or the engine reports
 * that the transferable group list changed. Listeners are called only when the recomputed id
 * differs from the previous one, and the class also carries the three saving models that the hair
 * screens pass on.
 */
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.HairEditor
{
    public sealed class Model : ITransferableGroupListUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        public string TransferableId { get; private set; }
        private string _transferableType;
        public string TransferableType => _transferableType;

        public MultiCustomItemSavingModel MultiCustomItemSavingModelAll { get; }
        public MultiCustomItemSavingModel MultiCustomItemSavingModelNonBaseHair { get; }
        public MultiCustomItemSavingModel MultiCustomItemSavingModelBaseHair { get; }

        private readonly EventListenerCollection<IHairTransferableIdUpdatedEventListener> _hairTransferableIdUpdatedEventListeners = new EventListenerCollection<IHairTransferableIdUpdatedEventListener>();

        internal Model(Engine.Model engine, MultiCustomItemSavingModel multiCustomItemSavingModelAll, MultiCustomItemSavingModel multiCustomItemSavingModelNonBaseHair, MultiCustomItemSavingModel multiCustomItemSavingModelBaseHair)
        {
            _engine = engine;

            MultiCustomItemSavingModelAll = multiCustomItemSavingModelAll;
            MultiCustomItemSavingModelNonBaseHair = multiCustomItemSavingModelNonBaseHair;
            MultiCustomItemSavingModelBaseHair = multiCustomItemSavingModelBaseHair;

            // Takes the first transferable, in the order the Transferables values enumerate, whose
            // TypeId is one of these hair types. If none match, the type, and so the id, stay
            // null.
            var hairTransferable = _engine.Context.ActiveModel.Transferables.Values.FirstOrDefault(x => x.TypeId == "TransferableType.N00.HairSet" || x.TypeId == "TransferableType.N00.AllHair" || x.TypeId == "TransferableType.N00.HairFront" || x.TypeId == "TransferableType.N00.HairBack" || x.TypeId == "TransferableType.N00.HairTied" || x.TypeId == "TransferableType.N00.HairAhoge" || x.TypeId == "TransferableType.N00.HairHanege" || x.TypeId == "TransferableType.N00.HairSideburns" || x.TypeId == "TransferableType.F00.AllHair" || x.TypeId == "TransferableType.F00.HairFront" || x.TypeId == "TransferableType.F00.HairBack" || x.TypeId == "TransferableType.M00.AllHair" || x.TypeId == "TransferableType.M00.HairFront" || x.TypeId == "TransferableType.M00.HairBack");
            _transferableType = hairTransferable?.TypeId;

            // No listener can be registered yet, so this first computation sets TransferableId
            // without notifying anyone.
            UpdateTransferableId();
            // Registered after the initial id is computed, so from here on each group-list change
            // re-runs UpdateTransferableId.
            _engine.AddTransferableGroupListUpdatedEventListener(this);
        }

        /// <summary>
        /// Setting the same type again still recomputes the id, but listeners hear about it only if
        /// the id changed.
        /// </summary>
        public void SetTransferableType(string type)
        {
            _transferableType = type;

            UpdateTransferableId();
        }

        public interface IHairTransferableIdUpdatedEventListener
        {
            void OnHairTransferableIdUpdated();
        }

        public void AddHairTransferableIdUpdatedEventListener(IHairTransferableIdUpdatedEventListener eventListener)
        {
            _hairTransferableIdUpdatedEventListeners.Add(eventListener);
        }

        public void RemoveHairTransferableIdUpdatedEventListener(IHairTransferableIdUpdatedEventListener eventListener)
        {
            _hairTransferableIdUpdatedEventListeners.Remove(eventListener);
        }

        public void OnTransferableGroupListUpdated()
        {
            UpdateTransferableId();
        }

        private void UpdateTransferableId()
        {
            var oldTransferableId = TransferableId;

            // A null type yields a null id without asking the engine.
            if (_transferableType != null)
            {
                TransferableId = _engine.Context.GetTransferableIdOfType(_transferableType);
            }
            else
            {
                TransferableId = null;
            }

            // Strings compare by value, so null to null or an id to an equal id fires nothing.
            // Null to an id, an id to null, or one id to another fires each listener once.
            if (oldTransferableId != TransferableId)
            {
                _hairTransferableIdUpdatedEventListeners.ForEachSafe(eventListener => { eventListener.OnHairTransferableIdUpdated(); });
            }
        }
    }
}
