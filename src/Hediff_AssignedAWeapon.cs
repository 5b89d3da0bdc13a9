/*
 * Holds a weapon-assignment hediff that the weapon giver steps up in severity. It also keeps a
 * saved end tick for the lingering period after the assignment stops, and hides itself while
 * severity is very low.
 */
using Verse;               // Needed for Verse.Pawn and other basic RimWorld classes

namespace PawnsAreCapable //The name of this Project or Directory.
{
    public class Hediff_AssignedAWeapon : HediffWithComps
    {
        public override void ExposeData()
        {
            base.ExposeData();
            // Saving the end tick keeps the lingering period fixed across a reload instead of
            // recomputing it from a later age.
            Scribe_Values.Look<int>(ref this.doneWhining, "doneWhining", 0, false);
        }

        public int DoneWhining
        {
            get
            {
                // Zero marks the end tick as not yet computed, so it is fixed on first read after
                // the assignment ends (the thought workers reset it while assigned); ageTicks 30000
                // gives 30000 + 15000 = 45000, and 200000 caps the half at 60000, giving 260000.
                if (this.doneWhining == 0)
                {
                    int lingerTicks = this.ageTicks / 2;
                    if (lingerTicks < 2500)
                    {
                        lingerTicks = 2500;
                    }
                    if (lingerTicks > 60000)
                    {
                        lingerTicks = 60000;
                    }
                    this.doneWhining = this.ageTicks + lingerTicks;
                }
                return this.doneWhining;
            }
            set
            {
                this.doneWhining = value;
            }
        }

        public override bool Visible
        {
            get
            {
                // Severity .01, which the giver sets for the first 15000 ticks, stays hidden.
                if (this.Severity < 0.05)
                {
                    return false;
                }
                return true;
            }
        }

        private int doneWhining = 0;
    }
}
