/*
 * Builds fixed catalogues of indicator display modes, each a numeric code with a text label and,
 * for some, a read-only list of sub-modes. The static constructor runs once before the type is
 * first used: it creates the shared sub-mode objects first, then builds ten top-level lists from
 * them, so one sub-mode instance appears under many parents. Codes repeat across lists, and the
 * same label can carry a different code in another list. Instances cannot change after
 * construction, because every setter is private.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IED
{
    public class IndicatorDisplayMode
    {
        /// <summary>
        /// Eight entries, codes 0 to 7, each with sub-modes; unlike FullModes, their sub-mode lists
        /// leave out rp and rpi.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> OldModes { get; private set; }
        /// <summary>
        /// One entry, code 0, with no sub-modes.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> BasePQIModes { get; private set; }
        /// <summary>
        /// Two entries, codes 0 and 1, with no sub-modes.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> BaseUModes { get; private set; }
        /// <summary>
        /// Same eight codes and labels as OldModes; rows 0 to 6 add rp after mr and rpi after mri.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> FullModes { get; private set; }

        /// <summary>
        /// One entry with code 7, matching the "P, Q, I" code in Base2NewModes, Full2Modes and
        /// Base3Modes, not the code 0 used in BasePQIModes.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> BasePQI2Modes { get; private set; }
        /// <summary>
        /// Eleven entries, codes 0 to 10, with codes equal to list positions and no sub-modes.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> Base2NewModes { get; private set; }
        /// <summary>
        /// Base2NewModes plus codes 11 and 12.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> Full2Modes { get; private set; }

        /// <summary>
        /// Base2NewModes plus code 11, whose label adds Uл to the "f, cosφ" label that Full2Modes
        /// uses for code 11.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> Base3Modes { get; private set; }
        /// <summary>
        /// Same twelve codes and labels as Base3Modes, but every entry carries sub-modes.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> Full3Modes { get; private set; }

        /// <summary>
        /// Ten entries whose order differs from their codes: positions 0 to 6 hold codes 0 to 6,
        /// then position 7 holds code 8, position 8 code 9 and position 9 code 7.
        /// </summary>
        public static ReadOnlyCollection<IndicatorDisplayMode> MimicModes { get; private set; }

        /// <summary>
        /// Sub-mode objects must exist before the arrays that reference them; each array is then
        /// wrapped in a ReadOnlyCollection, so callers cannot replace or reorder entries.
        /// </summary>
        static IndicatorDisplayMode()
        {
            // Codes 0 to 6 here make up the sub-mode set for OldModes and FullModes; rp and rpi
            // appear only in FullModes and Full3Modes.
            IndicatorDisplayMode mr = new IndicatorDisplayMode(0, "кВт∙ч");
            IndicatorDisplayMode rp = new IndicatorDisplayMode(1, "кВт∙ч возвр.");
            IndicatorDisplayMode mri = new IndicatorDisplayMode(2, "кВАр∙ч");
            IndicatorDisplayMode rpi = new IndicatorDisplayMode(3, "кВАр∙ч возвр.");
            IndicatorDisplayMode f = new IndicatorDisplayMode(4, "Гц");
            IndicatorDisplayMode cos = new IndicatorDisplayMode(5, "cosφ");
            IndicatorDisplayMode ts = new IndicatorDisplayMode(6, "ТС");

            // The F variants renumber for Full3Modes: tsF keeps the label of ts but takes code 4,
            // averages take 5 and sums 6. In Full3Modes row 0 the sub-modes mr, rp, mri, rpi, tsF,
            // aF have codes 0, 1, 2, 3, 4, 5, equal to their positions.
            IndicatorDisplayMode tsF = new IndicatorDisplayMode(4, "ТС");
            // a, ab and i share code 7, and sum, sumi and sums share code 8; every parent row
            // includes at most one of each group, so codes stay distinct within one sub-mode list.
            IndicatorDisplayMode a = new IndicatorDisplayMode(7, "Средн. (Uф.ср)");
            IndicatorDisplayMode ab = new IndicatorDisplayMode(7, "Средн. (Uл.ср)");
            IndicatorDisplayMode i = new IndicatorDisplayMode(7, "Средн. (Iср)");
            IndicatorDisplayMode sum = new IndicatorDisplayMode(8, "Сумм. (P)");
            IndicatorDisplayMode sumi = new IndicatorDisplayMode(8, "Сумм. (Q)");
            IndicatorDisplayMode sums = new IndicatorDisplayMode(8, "Сумм. (S)");
            IndicatorDisplayMode aF = new IndicatorDisplayMode(5, "Средн. (Uф.ср)");
            IndicatorDisplayMode abF = new IndicatorDisplayMode(5, "Средн. (Uл.ср)");
            IndicatorDisplayMode iF = new IndicatorDisplayMode(5, "Средн. (Iср)");
            IndicatorDisplayMode sumF = new IndicatorDisplayMode(6, "Сумм. (P)");
            IndicatorDisplayMode sumiF = new IndicatorDisplayMode(6, "Сумм. (Q)");
            IndicatorDisplayMode sumsF = new IndicatorDisplayMode(6, "Сумм. (S)");

            // Row 7 lists cos and ts first and drops cos from its later slot, giving five
            // sub-modes where rows 1 to 6 have six.
            OldModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "P, Q, I", new IndicatorDisplayMode[] { mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(1, "Ua, Ub, Uc", new IndicatorDisplayMode[] { a, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(2, "Uab, Ubc, Uca", new IndicatorDisplayMode[] { ab, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(3, "Ia, Ib, Ic", new IndicatorDisplayMode[] { i, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(4, "Pa, Pb, Pc", new IndicatorDisplayMode[] { sum, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(5, "Qa, Qb, Qc", new IndicatorDisplayMode[] { sumi, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(6, "Sa, Sb, Sc", new IndicatorDisplayMode[] { sums, mr, mri, f, cos, ts }),
                new IndicatorDisplayMode(7, "cosφa, cosφb, cosφc", new IndicatorDisplayMode[] { cos, ts, mr, mri, f }),
            });

            // Lists built with the two-argument constructor leave SubModes null rather than empty,
            // so enumerating it on these entries would throw.
            BasePQIModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "P, Q, I"),
            });

            BaseUModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Ua, Ub, Uc"),
                new IndicatorDisplayMode(1, "Uab, Ubc, Uca"),
            });

            // Row 7 keeps the five-item OldModes sub-mode list, without rp and rpi.
            FullModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "P, Q, I", new IndicatorDisplayMode[] { mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(1, "Ua, Ub, Uc", new IndicatorDisplayMode[] { a, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(2, "Uab, Ubc, Uca", new IndicatorDisplayMode[] { ab, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(3, "Ia, Ib, Ic", new IndicatorDisplayMode[] { i, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(4, "Pa, Pb, Pc", new IndicatorDisplayMode[] { sum, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(5, "Qa, Qb, Qc", new IndicatorDisplayMode[] { sumi, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(6, "Sa, Sb, Sc", new IndicatorDisplayMode[] { sums, mr, rp, mri, rpi, f, cos, ts }),
                new IndicatorDisplayMode(7, "cosφa, cosφb, cosφc", new IndicatorDisplayMode[] { cos, ts, mr, mri, f }),
            });

            BasePQI2Modes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(7, "P, Q, I"),
            });

            Base2NewModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Ua, Ub, Uc"),
                new IndicatorDisplayMode(1, "Uab, Ubc, Uca"),
                new IndicatorDisplayMode(2, "Ia, Ib, Ic"),
                new IndicatorDisplayMode(3, "Pa, Pb, Pc"),
                new IndicatorDisplayMode(4, "Qa, Qb, Qc"),
                new IndicatorDisplayMode(5, "Sa, Sb, Sc"),
                new IndicatorDisplayMode(6, "cosφa, cosφb, cosφc"),
                new IndicatorDisplayMode(7, "P, Q, I"),
                new IndicatorDisplayMode(8, "P, Q, U"),
                new IndicatorDisplayMode(9, "P, Q, Uл"),
                new IndicatorDisplayMode(10, "P, Q, S"),
            });

            Full2Modes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Ua, Ub, Uc"),
                new IndicatorDisplayMode(1, "Uab, Ubc, Uca"),
                new IndicatorDisplayMode(2, "Ia, Ib, Ic"),
                new IndicatorDisplayMode(3, "Pa, Pb, Pc"),
                new IndicatorDisplayMode(4, "Qa, Qb, Qc"),
                new IndicatorDisplayMode(5, "Sa, Sb, Sc"),
                new IndicatorDisplayMode(6, "cosφa, cosφb, cosφc"),
                new IndicatorDisplayMode(7, "P, Q, I"),
                new IndicatorDisplayMode(8, "P, Q, U"),
                new IndicatorDisplayMode(9, "P, Q, Uл"),
                new IndicatorDisplayMode(10, "P, Q, S"),
                new IndicatorDisplayMode(11, "f, cosφ"),
                new IndicatorDisplayMode(12, "ТС"),
            });

            Base3Modes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Ua, Ub, Uc"),
                new IndicatorDisplayMode(1, "Uab, Ubc, Uca"),
                new IndicatorDisplayMode(2, "Ia, Ib, Ic"),
                new IndicatorDisplayMode(3, "Pa, Pb, Pc"),
                new IndicatorDisplayMode(4, "Qa, Qb, Qc"),
                new IndicatorDisplayMode(5, "Sa, Sb, Sc"),
                new IndicatorDisplayMode(6, "cosφa, cosφb, cosφc"),
                new IndicatorDisplayMode(7, "P, Q, I"),
                new IndicatorDisplayMode(8, "P, Q, U"),
                new IndicatorDisplayMode(9, "P, Q, Uл"),
                new IndicatorDisplayMode(10, "P, Q, S"),
                new IndicatorDisplayMode(11, "f, cosφ, Uл"),
            });

            // Every row shares mr, rp, mri, rpi and tsF in that order. Rows 0 to 6 then add one
            // code 5 or 6 entry, or cos.
            Full3Modes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Ua, Ub, Uc", new IndicatorDisplayMode[] {mr, rp, mri, rpi, tsF, aF }),
                new IndicatorDisplayMode(1, "Uab, Ubc, Uca", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, abF }),
                new IndicatorDisplayMode(2, "Ia, Ib, Ic", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, iF }),
                new IndicatorDisplayMode(3, "Pa, Pb, Pc", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, sumF }),
                new IndicatorDisplayMode(4, "Qa, Qb, Qc", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, sumiF }),
                new IndicatorDisplayMode(5, "Sa, Sb, Sc", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, sumsF }),
                new IndicatorDisplayMode(6, "cosφa, cosφb, cosφc", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF, cos }),
                new IndicatorDisplayMode(7, "P, Q, I", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF }),
                new IndicatorDisplayMode(8, "P, Q, U", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF }),
                new IndicatorDisplayMode(9, "P, Q, Uл", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF }),
                new IndicatorDisplayMode(10, "P, Q, S", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF }),
                new IndicatorDisplayMode(11, "f, cosφ, Uл", new IndicatorDisplayMode[] { mr, rp, mri, rpi, tsF }),
            });

            // Code 0 is "Общий" here, while in OldModes and FullModes code 0 is "P, Q, I".
            MimicModes = new ReadOnlyCollection<IndicatorDisplayMode>(new IndicatorDisplayMode[]
            {
                new IndicatorDisplayMode(0, "Общий"),
                new IndicatorDisplayMode(1, "Ua, Ub, Uc"),
                new IndicatorDisplayMode(2, "Uab, Ubc, Uca"),
                new IndicatorDisplayMode(3, "Ia, Ib, Ic"),
                new IndicatorDisplayMode(4, "Pa, Pb, Pc"),
                new IndicatorDisplayMode(5, "Qa, Qb, Qc"),
                new IndicatorDisplayMode(6, "Sa, Sb, Sc"),
                new IndicatorDisplayMode(8, "cosφa, cosφb, cosφc"),
                new IndicatorDisplayMode(9, "Энергия"),
                new IndicatorDisplayMode(7, "Пользовательский")
            });
        }

        /// <summary>
        /// Null unless the three-argument constructor set it.
        /// </summary>
        public ReadOnlyCollection<IndicatorDisplayMode> SubModes { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Stored as ushort, so any int code is narrowed by the constructor.
        /// </summary>
        public ushort Value { get; private set; }

        /// <summary>
        /// Leaves Name null, Value 0 and SubModes null, so ToString returns null for such an
        /// instance.
        /// </summary>
        public IndicatorDisplayMode()
        {
        }

        public IndicatorDisplayMode(int value, string name)
        {
            // In the default unchecked context an out-of-range int wraps: -1 becomes 65535 and
            // 70000 becomes 4464.
            this.Value = (ushort)value;
            this.Name = name;
        }

        public IndicatorDisplayMode(int value, string name, IndicatorDisplayMode[] subModes)
            : this(value, name)
        {
            // Array.AsReadOnly wraps the given array without copying it and throws
            // ArgumentNullException for null; every array passed here is a fresh literal, so
            // nothing else holds a reference that could change it.
            this.SubModes = Array.AsReadOnly<IndicatorDisplayMode>(subModes);
        }

        public override string ToString()
        {
            // Returns the label alone, so entries with the same label but different codes, such as
            // ts and tsF, print the same.
            return this.Name;
        }
    }
}
