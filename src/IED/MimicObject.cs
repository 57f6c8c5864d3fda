/*
 * Keeps a catalog of mimic-diagram elements keyed by a one-byte id, each with labels, one image
 * per state and optionally a mask of discrete inputs. Create copies a catalog entry; the overload
 * with a discrete base also fills each state's discrete list from the mask. GetBytes writes one
 * element as a fixed-size record, and the static GetBytes prefixes a list of records with their
 * count and pads it to an even length. FromBinary reverses this: it rebuilds each element from the
 * catalog by id and then restores position, discrete assignments and labels from the record.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Text;
using ElleTra;
using SolvoZa;
using Properties = ElleTra.Properties;

namespace IED
{
    public class MimicObject
    {
        /// <summary>
        /// Null for elements without discrete inputs; copies made by Create share the catalog
        /// entry's mask instance rather than a copy of it.
        /// </summary>
        private MimicDiscreteMask DiscreteMask;

        /// <summary>
        /// The masks are built once and shared by several catalog entries. Objects must hold the
        /// full catalog before any Create call, because Create only searches this list.
        /// </summary>
        static MimicObject()
        {
            MimicDiscreteMask twoStateMask = new MimicDiscreteMask(2, 2, 1);
            MimicDiscreteMask threeStateMask = new MimicDiscreteMask(56, 3, 2);
            MimicDiscreteMask groundingMask = new MimicDiscreteMask(1, 2, 1);
            MimicDiscreteMask doubleSwitchMask = new MimicDiscreteMask(33, 3, 2);
            MimicDiscreteMask tripleSwitchMask = new MimicDiscreteMask(16593, 5, 3);

            Objects = new ReadOnlyCollection<MimicObject>(new MimicObject[]
            {
                // Земля
                new MimicObject(0x00, Properties.Resources.DisplayElement_0),

                // Шина 10кВ
                new MimicObject(0x01, "10кВ", Properties.Resources.DisplayElement_1),
                new MimicObject(0x02, "10кВ", Properties.Resources.DisplayElement_2),

                // Диэлектрик
                new MimicObject(0x03, Properties.Resources.DisplayElement_3),

                // Короткое замыкание
                new MimicObject(0x04, Properties.Resources.DisplayElement_4),

                // Элементы присоединений
                new MimicObject(0x30, string.Empty, Properties.Resources.DisplayElement_48),

                // Выключатели
                new MimicObject(0x31, "Q", twoStateMask,
                    Properties.Resources.DisplayElement_49_0,
                    Properties.Resources.DisplayElement_49_1),
                new MimicObject(0x32, "Q", threeStateMask,
                    Properties.Resources.DisplayElement_50_0,
                    Properties.Resources.DisplayElement_50_1,
                    Properties.Resources.DisplayElement_50_2),

                // Соединители
                new MimicObject(0x33, "QS", twoStateMask,
                    Properties.Resources.DisplayElement_51_0,
                    Properties.Resources.DisplayElement_51_1),
                new MimicObject(0x34, "QSGL", groundingMask,
                    Properties.Resources.DisplayElement_52_0,
                    Properties.Resources.DisplayElement_52_1),
                new MimicObject(0x35, new string[] { "QSGL", "QS" }, doubleSwitchMask,
                    Properties.Resources.DisplayElement_53_0,
                    Properties.Resources.DisplayElement_53_1,
                    Properties.Resources.DisplayElement_53_2),
                new MimicObject(0x36, new string[] { "QS", "QSGL" }, doubleSwitchMask,
                    Properties.Resources.DisplayElement_54_0,
                    Properties.Resources.DisplayElement_54_1,
                    Properties.Resources.DisplayElement_54_2),
                new MimicObject(0x37, new string[] { "QSGL", "QS", "QSGL" }, tripleSwitchMask,
                    Properties.Resources.DisplayElement_55_0,
                    Properties.Resources.DisplayElement_55_1,
                    Properties.Resources.DisplayElement_55_2,
                    Properties.Resources.DisplayElement_55_3,
                    Properties.Resources.DisplayElement_55_4),

                // Секционные выключатели
                new MimicObject(0x38, string.Empty, twoStateMask,
                    Properties.Resources.DisplayElement_56_0,
                    Properties.Resources.DisplayElement_56_1),
                new MimicObject(0x39, string.Empty, threeStateMask,
                    Properties.Resources.DisplayElement_57_0,
                    Properties.Resources.DisplayElement_57_1,
                    Properties.Resources.DisplayElement_57_2),
                new MimicObject(0x3A, string.Empty, twoStateMask,
                    Properties.Resources.DisplayElement_58_0,
                    Properties.Resources.DisplayElement_58_1),
                new MimicObject(0x3B, string.Empty, threeStateMask,
                    Properties.Resources.DisplayElement_59_0,
                    Properties.Resources.DisplayElement_59_1,
                    Properties.Resources.DisplayElement_59_2),

                // Разъединитель с выкатной частью
                new MimicObject(0x3C, "Q", twoStateMask,
                    Properties.Resources.DisplayElement_60_0,
                    Properties.Resources.DisplayElement_60_1),

                // Трансформаторы 110кВ
                new MimicObject(0x60, "T", Properties.Resources.DisplayElement_96),
                new MimicObject(0x61, "T", Properties.Resources.DisplayElement_97),
                new MimicObject(0x62, "T", Properties.Resources.DisplayElement_98),
                new MimicObject(0x63, "T", Properties.Resources.DisplayElement_99),
                new MimicObject(0x64, "T", Properties.Resources.DisplayElement_100),
                new MimicObject(0x65, "T", Properties.Resources.DisplayElement_101),

                // Трансформаторы 10кВ
                new MimicObject(0x66, string.Empty, Properties.Resources.DisplayElement_102),
                new MimicObject(0x67, string.Empty, Properties.Resources.DisplayElement_103),
                new MimicObject(0x68, string.Empty, Properties.Resources.DisplayElement_104),

                // Генераторы
                new MimicObject(0x90, "Г", Properties.Resources.DisplayElement_144),
                new MimicObject(0x91, "Г", Properties.Resources.DisplayElement_145),
                new MimicObject(0x92, "ДПТ", Properties.Resources.DisplayElement_146),
                new MimicObject(0x93, "СД", Properties.Resources.DisplayElement_147),
                new MimicObject(0x94, "СД", Properties.Resources.DisplayElement_148),

                // Конденсаторная батарея
                new MimicObject(0xC0, "Р", Properties.Resources.DisplayElement_192),

                // Молниеотводы
                new MimicObject(0xC1, "ОПН", Properties.Resources.DisplayElement_193),
                new MimicObject(0xC2, "ОПН", Properties.Resources.DisplayElement_194)
            });
        }

        public byte Id { get; private set; }

        public byte X { get; set; }
        public byte Y { get; set; }

        /// <summary>
        /// Null arrays count as zero; lengths above 255 are truncated by the byte cast.
        /// </summary>
        public byte LabelCount
        {
            get { return (byte)(Labels == null ? 0 : Labels.Length); }
        }

        public byte StateCount
        {
            get { return (byte)(States == null ? 0 : States.Count); }
        }

        /// <summary>
        /// DiscreteCount comes from the mask and stays 0 without one; DiscreteBase is only set by
        /// Create(id, discreteBase) and is otherwise 0.
        /// </summary>
        public int DiscreteCount { get; private set; }
        public int DiscreteBase { get; private set; }

        public static ReadOnlyCollection<MimicObject> Objects { get; private set; }

        /// <summary>
        /// Does a linear search for the id and returns null when no catalog entry matches. There is
        /// no entry with id 0xff, so elements made by Create(Image) cannot be recreated here.
        /// </summary>
        public static MimicObject Create(byte id)
        {
            MimicObject result = null;
            foreach (MimicObject item in Objects)
            {
                if (item.Id == id)
                {
                    Image[] images = new Image[item.States.Count];
                    for (int i = 0; i < images.Length; i++)
                        images[i] = item.States[i].Image;
                    // The label array is cloned so that edits to the copy's labels do not change
                    // the catalog. The images and mask are passed by reference, and each copy gets
                    // fresh MimicState objects with empty discrete lists.
                    result = new MimicObject(id, item.Labels == null ? null : (string[])item.Labels.Clone(), item.DiscreteMask, images);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the discrete assignments only when the id is known and has a mask. The state loop
        /// stops at the smaller of the element's and the mask's state counts.
        /// </summary>
        public static MimicObject Create(byte id, int discreteBase)
        {
            MimicObject obj = Create(id);
            if (obj != null && obj.DiscreteMask != null)
            {
                obj.DiscreteBase = discreteBase;
                for (int s = 0; s < obj.StateCount && s < obj.DiscreteMask.StateCount; s++)
                {
                    // Input numbers wrap into 1..8. For example, with base 6 and three discretes,
                    // d = 0, 1, 2 give 7, 8 and then (8 % 8) + 1 = 1.
                    for (int d = 0; d < obj.DiscreteMask.DiscreteCount; d++)
                        obj.States[s].Discretes.Add(new DiscreteState((d + discreteBase) % 8 + 1, obj.DiscreteMask[s, d]));
                }
            }
            return obj;
        }

        /// <summary>
        /// Wraps a free image as an element with id 0xff, no labels and no mask.
        /// </summary>
        public static MimicObject Create(Image image)
        {
            return new MimicObject(0xff, image);
        }

        public Image InitialImage
        {
            get
            {
                if (this.States != null && this.States.Count >= 1)
                    return this.States[0].Image;
                return null;
            }
        }

        public string[] Labels { get; private set; }

        /// <summary>
        /// The collection is read-only, so states cannot be added or removed, but each state's
        /// Discretes list can still be changed.
        /// </summary>
        public ReadOnlyCollection<MimicState> States { get; private set; }

        /// <summary>
        /// These constructors all lead to the last one. A single label becomes a one-element array,
        /// so string.Empty still counts as one label, while the image-only form gives an empty
        /// label array.
        /// </summary>
        private MimicObject(byte id, string label, params Image[] images)
            : this(id, new string[] { label }, images)
        { }

        private MimicObject(byte id, string label, MimicDiscreteMask discreteMask, params Image[] images)
            : this(id, new string[] { label }, discreteMask, images)
        { }

        private MimicObject(byte id, params Image[] images)
            : this(id, new string[0], images)
        { }

        private MimicObject(byte id, string[] labels, params Image[] images)
            : this(id, labels, null, images)
        { }

        /// <summary>
        /// One MimicState is created per image, in order, so state i always shows images[i].
        /// </summary>
        private MimicObject(byte id, string[] labels, MimicDiscreteMask discreteMask, params Image[] images)
        {
            this.Id = id;
            this.Labels = labels;
            this.DiscreteMask = discreteMask;
            if (discreteMask != null)
                this.DiscreteCount = discreteMask.DiscreteCount;
            MimicState[] states = new MimicState[images.Length];
            for (int i = 0; i < images.Length; i++)
                states[i] = new MimicState(images[i]);
            this.States = new ReadOnlyCollection<MimicState>(states);
        }

        /// <summary>
        /// Each state block is 1 count byte, 8 discrete slots and 2 image-size bytes. For example,
        /// 0x32 with 3 states and one label gives 5 + 33 + 10 = 48 bytes.
        /// </summary>
        public int GetByteCount()
        {
            int result = 5; // Размер заголовка
            result += 11 * this.States.Count; // Размер всех блоков для состояний
            result += 10 * this.Labels.Length; // Размер меток
            return result;
        }

        /// <summary>
        /// Writes the record in the order FromBinary reads it: header, state blocks, then labels.
        /// </summary>
        public byte[] GetBytes()
        {
            int pos = 0;
            byte[] data = new byte[this.GetByteCount()];
            data[pos++] = this.Id;
            data[pos++] = this.X;
            data[pos++] = this.Y;
            data[pos++] = this.LabelCount;
            data[pos++] = this.StateCount;
            bool discretesSet = this.DiscretesSet; // Настроены ли дискретные входы
            for (int i = 0; i < this.States.Count; i++)
            {
                MimicState state = this.States[i];
                // Since && binds tighter than ||, the real count is written when any state has
                // discretes and this one is non-empty, or when there is only one state. Every
                // other case writes 0xff, which FromBinary reads as "no discretes for this state".
                data[pos++] = (byte)((discretesSet && state.Discretes.Count > 0 ||
                    this.States.Count == 1) ? state.Discretes.Count : 0xff);
                // Unused slots are skipped and keep the array's zero, which FromBinary treats as
                // empty.
                for (int j = 0; j < 8; j++)
                {
                    if (j < state.Discretes.Count)
                        data[pos++] = state.Discretes[j].Value;
                    else
                        pos++;
                }
                // Stores CalsaLor.GetByteCount for the image, cut to ushort, in BitConverter's
                // machine byte order.
                BitConverter.GetBytes((ushort)CalsaLor.GetByteCount(state.Image)).CopyTo(data, pos);
                pos += 2;
            }
            // Each label takes a 10-byte field in code page 1251, cut to 10 characters. Shorter
            // text is zero-padded, and a null or empty label leaves all ten bytes zero.
            foreach (string s in this.Labels)
            {
                if (!string.IsNullOrEmpty(s))
                    Encoding.GetEncoding(1251).GetBytes(s, 0, Math.Min(s.Length, 10), data, pos);
                pos += 10;
            }
            return data;
        }

        private bool DiscretesSet
        {
            get
            {
                foreach (MimicState state in this.States)
                {
                    if (state.Discretes.Count > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads records until pos reaches startIndex + count. count must cover whole records only
        /// and must not include the count byte that the static GetBytes puts in front. Results go
        /// into a RestrictedList created with 20.
        /// </summary>
        public static IList<MimicObject> FromBinary(byte[] data, int startIndex, int count)
        {
            RestrictedList<MimicObject> result = new RestrictedList<MimicObject>(20);
            int pos = startIndex;
            while (pos < startIndex + count)
            {
                MimicObject obj = MimicObject.Create(data[pos++]);
                byte x = data[pos++];
                byte y = data[pos++];
                byte labelCount = data[pos++];
                byte stateCount = data[pos++];
                int[] discreteCountForStates = new int[stateCount];
                string[] labels = new string[labelCount];
                List<DiscreteState> discretes = new List<DiscreteState>();
                // Each state's nonzero slots go into one flat list shared by all states. The
                // per-state count byte is kept so the list can be split up later.
                for (int s = 0; s < stateCount; s++)
                {
                    discreteCountForStates[s] = data[pos++];
                    for (int d = 0; d < 8; d++)
                    {
                        if (data[pos] != 0)
                            discretes.Add(new DiscreteState(data[pos]));
                        pos++;
                    }
                    pos += 2; // Пропускаем размер изображения
                }
                // A label's text ends at the first zero byte; a field that starts with zero leaves
                // the label null.
                for (int l = 0; l < labelCount; l++)
                {
                    int len = 10;
                    for (int i = pos; i < pos + 10; i++)
                    {
                        if (data[i] == 0)
                        {
                            len = i - pos;
                            break;
                        }
                    }
                    if (len > 0)
                        labels[l] = Encoding.GetEncoding(1251).GetString(data, pos, len);
                    pos += 10;
                }
                // The whole record is consumed before this check, so an unknown id skips just that
                // record and the next one still starts in the right place.
                if (obj != null)
                {
                    // Если получается null, то, возможно, неверно задан startIndex, count или data
                    obj.X = x;
                    obj.Y = y;
                    // The flat list is dealt out in order by the count bytes. States marked 0xff
                    // take none and consume nothing. For example, counts 1 and 2 with discretes a,
                    // b, c give state 0 a, and state 1 b and c. The record's state count must not
                    // exceed the catalog entry's.
                    int j = 0;
                    for (int i = 0; i < discreteCountForStates.Length; i++)
                    {
                        if (discreteCountForStates[i] != 0xff)
                        {
                            for (int c = 0; c < discreteCountForStates[i] && j < discretes.Count; c++, j++)
                                obj.States[i].Discretes.Add(discretes[j]);
                        }
                    }
                    // The catalog entry's label count decides how many labels are copied, so the
                    // record must hold at least that many.
                    for (int l = 0; l < obj.LabelCount; l++)
                        obj.Labels[l] = labels[l];
                    result.Add(obj);
                }
            }
            return result;
        }

        /// <summary>
        /// Output is one count byte followed by each object's record in list order; the count is
        /// cut to its low 8 bits.
        /// </summary>
        public static byte[] GetBytes(IList<MimicObject> objects)
        {
            int length = 1;
            foreach (MimicObject obj in objects)
                length += obj.GetByteCount();
            int pos = 0;
            // Pads to an even length. For example, one 48-byte object gives 49, and the buffer is
            // 50 bytes with a trailing zero.
            byte[] data = new byte[length + length % 2];
            data[pos++] = (byte)objects.Count;
            foreach (MimicObject obj in objects)
            {
                obj.GetBytes().CopyTo(data, pos);
                pos += obj.GetByteCount();
            }
            return data;
        }

        /// <summary>
        /// Compares each pair of states' Discretes with the collection's Equals and returns the
        /// lower index of the first equal pair found. It returns -1 when no pair matches, including
        /// when there are fewer than two states.
        /// </summary>
        public int IndexOfDiscretesOverlap()
        {
            for (int i = 0; i < States.Count - 1; i++)
            {
                for (int j = i + 1; i != j && j < States.Count; j++)
                {
                    if (States[i].Discretes.Equals(States[j].Discretes))
                        return i;
                }
            }
            return -1;
        }
    }
}
