/*
 * Decides the mood stage for a colonist who cannot hunt yet holds a primary that
 * WeaponCheck.HasWeapon accepts, tracking this with an AssignedAWeapon hediff. While armed, stages
 * 0 to 4 rise with the hediff's age. After disarming, stage 5 lasts until the age reaches
 * DoneWhining, and then the hediff is removed.
 */
using System;
using System.Linq;
using Verse;
using RimWorld;
using RimWorld.BaseGen;
using PawnsAreCapable;
using PawnsAreCapable.Settings;

namespace PawnsAreCapable
{
	public class ThoughtWorker_AssignedAWeapon : ThoughtWorker
	{
		protected override ThoughtState CurrentStateInternal(Pawn p)
		{
			// Primary is null-checked before WeaponCheck.HasWeapon is called with the pawn.
			if (p.equipment.Primary != null && WeaponCheck.HasWeapon(p) && p.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Hunting))
			{
				if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedAWeapon"), false))
				{
					p.health.AddHediff(HediffDef.Named("AssignedAWeapon"), null, null, null);
				}
				Hediff_AssignedAWeapon hediff = (Hediff_AssignedAWeapon)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedAWeapon"), false);
				hediff.DoneWhining = 0;
				// Ages above 120000, 60000, 30000 and 15000 ticks give stages 4 down to 1; for
				// example, 20000 gives stage 1, and 15000 or less gives stage 0.
				if (hediff.ageTicks > 120000)
				{
					return ThoughtState.ActiveAtStage(4);
				}
				if (hediff.ageTicks > 60000)
				{
					return ThoughtState.ActiveAtStage(3);
				}
				if (hediff.ageTicks > 30000)
				{
					return ThoughtState.ActiveAtStage(2);
				}
				if (hediff.ageTicks > 15000)
				{
					return ThoughtState.ActiveAtStage(1);
				}
				return ThoughtState.ActiveAtStage(0);
			}
			else
			{
				if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedAWeapon"), false))
				{
					Hediff_AssignedAWeapon hediff = (Hediff_AssignedAWeapon)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedAWeapon"), false);
					if (hediff.ageTicks < hediff.DoneWhining)
					{
						return ThoughtState.ActiveAtStage(5); //Started Whining Recently
					}
					p.health.RemoveHediff(hediff);
				}
				return false;
			}
		}
	}
}
