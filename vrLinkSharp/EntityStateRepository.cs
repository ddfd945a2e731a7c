/*
 * Holds one entity's state as named entries in the inherited attribute store, with a typed
 * property over each entry. The position, velocity, acceleration, orientation and
 * rotational-velocity properties go through an optional approximator. Their setters hand the new
 * value to it at the clock's current sim time, and their getters return its estimate for that
 * time. The lastSet* properties return the raw stored values instead. Many properties pack small
 * fields into the single appearanceBits word by shift and mask. update copies an incoming
 * EntityStateMessage into the store and merges the part lists, and getStateMessage builds a fresh
 * message from the current, possibly extrapolated, state.
 */
using System;
using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// This class provides a facility for storing Entity State PDU data that is updated as controlled by the BandwidthManager.
    /// </summary>
    public class EntityStateRepository : StateRepository
    {
        /// <summary>
        /// Seeds an entry for every key the properties read, so each getter has something to cast.
        /// The getters cast the stored object straight back to one exact type, so each default is
        /// built with that type: 0u for uint, (ushort)0 for ushort and 0f for float. A plain int 0
        /// would not unbox as uint or ushort.
        /// </summary>
        public EntityStateRepository()
        {
            setAttribute("id", "");
            setAttribute("entityIdentifier", "");
            setAttribute("entityId", "");
            setAttribute("type", new EntityType());
            setAttribute("guise", new EntityType());
            setAttribute("worldPosition", Vector3d.Zero);
            setAttribute("worldVelocity", Vector3f.Zero);
            setAttribute("worldAcceleration", Vector3f.Zero);
            setAttribute("worldOrientation", TaitBryan.Zero);
            setAttribute("rotationalVelocity", Vector3f.Zero);
            setAttribute("algorithm", DeadReckonTypes.Rvw);
            setAttribute("frozenBit", false);
            setAttribute("forceType", ForceType.NEUTRAL);
            setAttribute("markingText", "");
            setAttribute("articulatedParts", new List<ArtPart>());
            setAttribute("attachedParts", new List<AttPart>());
            // Default approximator, so a fresh instance returns smoothed kinematic values from its
            // getters. Replace it through useDeadReckoner or useSmoother if the current kinematic
            // state should carry over to the new one.
            setAttribute("approximator", new Smoother());
            // The clock's simTime is the time stamp that every kinematic getter and setter passes
            // to the approximator.
            setAttribute("clock", new Clock());
            setAttribute("appearanceBits", 0u);
            setAttribute("capabilityBits", 0u);
            setAttribute("lifeformState", LifeformState.NA);
            setAttribute("infraredSignatureIndex", (ushort)0);
            setAttribute("acousticSignatureIndex", (ushort)0);
            setAttribute("liveEntityMeasuredSpeed", (ushort)0);
            setAttribute("hostGlobalId", "");
            setAttribute("nature", EntityStateMessage.ConstituentPartNature.OTHER);
            setAttribute("partPosition", EntityStateMessage.ConstituentPartPosition.OTHER);
            setAttribute("stationName", EntityStateMessage.ConstituentPartStationName.OTHER);
            setAttribute("stationNumber", (ushort)0);
            setAttribute("relativePosition", Vector3f.Zero);
            setAttribute("range", 0f);
            setAttribute("bearing", 0f);
            setAttribute("propulsionSystemsData", new List<EntityStateMessage.PStruct>());
            setAttribute("vectoringNozzleSystemsData", new List<EntityStateMessage.VNStruct>());
        }

        //----------------------
        //--- Default ID Values
        //----------------------
        public string id
        {
            get {            return (string)getAttribute("id");         }
            set {            setAttribute("id", value);                 }
        }

        /// <summary>
        /// Kept under its own key, separate from id and entityId. update and getStateMessage copy
        /// id and entityIdentifier but never entityId.
        /// </summary>
        public string entityIdentifier
        {
            get { return (string)getAttribute("entityIdentifier"); }
            set{            setAttribute("entityIdentifier", value);                 }
        }

        public string entityId
        {
            get {            return (string)getAttribute("entityId");         }
            set {            setAttribute("entityId", value);                 }
        }
        

        public EntityType type {
            get {            return (EntityType)getAttribute("type");         }
            set {            setAttribute("type", value);                 }
        }

        public EntityType guise
        {
            get {            return (EntityType)getAttribute("guise");         }
            set {            setAttribute("guise", value);                 }
        }

        /// <summary>
        /// With an approximator installed, the getter returns its estimate at clock.simTime, so two
        /// reads at different sim times can differ with no new set in between. With none, it
        /// returns the stored value. The setter always stores the raw value, which
        /// lastSetWorldPosition reads back, and also registers that value with the approximator as
        /// valid at the current sim time. Whenever approximator is non-null, clock must be non-null
        /// too.
        /// </summary>
        public Vector3d worldPosition
        {
            get
            {
                if (approximator == null)
                    return (Vector3d)getAttribute("worldPosition");
                else
                    return approximator.approxLocation(clock.simTime);
            }
            set 
            {
                if (approximator != null)
                    approximator.setLocation(value, clock.simTime);
                setAttribute("worldPosition", value);
            }
        }
        /// <summary>
        /// Same pattern as worldPosition. The stored value is only what was last set, while the
        /// getter's result tracks sim time when an approximator is present.
        /// </summary>
        public Vector3f worldVelocity
        {
            get {
                if (approximator == null)
                    return (Vector3f)getAttribute("worldVelocity");
                else
                    return approximator.approxVelocity(clock.simTime);
            }
            set
            {
                if (approximator != null)
                    approximator.setVelocity(value, clock.simTime);
                setAttribute("worldVelocity", value);
            }
        }
        
        /// <summary>
        /// The getter asks the approximator through acceleration(...), and the setter goes through
        /// setAcceleration with the same sim time stamp as the other kinematic setters.
        /// </summary>
        public Vector3f worldAcceleration
        {
            get
            {
                if (approximator == null)
                    return (Vector3f)getAttribute("worldAcceleration");
                else return approximator.acceleration(clock.simTime);
            }
            set 
            {
                if (approximator != null)
                    approximator.setAcceleration(value, clock.simTime);
                setAttribute("worldAcceleration", value);
            }
        }

        /// <summary>
        /// Orientation follows the position pattern. The approximator returns its estimate as
        /// Tait-Bryan angles for the current sim time.
        /// </summary>
        public TaitBryan worldOrientation
        {
            get 
            {
                if (approximator == null)
                    return (TaitBryan)getAttribute("worldOrientation");
                else return approximator.approxEuler(clock.simTime);
            }
            set 
            {
                if (approximator != null)
                    approximator.setOrientation(value, clock.simTime);
                setAttribute("worldOrientation", value);
            }
        }

        /// <summary>
        /// Rotational velocity follows the same pattern. useDeadReckoner seeds it from the stored
        /// value and not from the previous approximator.
        /// </summary>
        public Vector3f rotationalVelocity
        {
            get
            {
                if (approximator == null)
                    return (Vector3f)getAttribute("rotationalVelocity");
                else return approximator.rotationalVelocity(clock.simTime);
            }
            set
            {
                if (approximator != null)
                    approximator.setRotationalVelocity(value, clock.simTime);
                setAttribute("rotationalVelocity", value);
            }
        }

        /// <summary>
        /// These read the raw entries written by the kinematic setters, or the constructor
        /// defaults, and never consult the approximator. useDeadReckoner falls back on them when
        /// there is no previous approximator to copy from.
        /// </summary>
        public Vector3d lastSetWorldPosition { get { return (Vector3d)getAttribute("worldPosition"); } }
        public Vector3f lastSetVelocity { get { return (Vector3f)getAttribute("worldVelocity"); } }
        public Vector3f lastSetAcceleration { get { return (Vector3f)getAttribute("worldAcceleration"); } }
        public TaitBryan lastSetworldOrientation { get { return (TaitBryan)getAttribute("worldOrientation"); } }
        public Vector3f lastSetRotationalVelocity { get { return (Vector3f)getAttribute("rotationalVelocity"); } }

        /// <summary>
        /// The getter reads only the stored copy. The setter also pushes the value into the
        /// approximator present at that moment. A later approximator does not receive it from here:
        /// useDeadReckoner does not copy algorithm across.
        /// </summary>
        public DeadReckonTypes algorithm
        {
            get{            return (DeadReckonTypes)getAttribute("algorithm");      }
            set
            {
                if (approximator != null)
                    approximator.algorithm = value;
                setAttribute("algorithm", value);
            }
        }

        /// <summary>
        /// Unrelated to the frozenStatus appearance bit. Neither setter updates the other. Like
        /// algorithm, this value is pushed only to the approximator present when it is set.
        /// </summary>
        public bool frozenBit
        {
            get{            return (bool)getAttribute("frozenBit");                   }
            set
            {
                setAttribute("frozenBit", value);
                if (approximator != null)
                    approximator.frozenBit = value;
            }
        }

       
        /// <summary>
        /// Bit 0 of appearanceBits. Each accessor from here down follows the same pattern. The
        /// getter shifts the word right and masks off the field; shift binds tighter than &amp;, so
        /// x &gt;&gt; n &amp; m means (x &gt;&gt; n) &amp; m. The setter clears the field with an
        /// inverted mask and ORs in the shifted value, leaving every other bit as it was. Example:
        /// with appearanceBits 0x10, setting 1 gives (0x10 &amp; 0xFFFFFFFE) | 1 = 0x11.
        /// </summary>
        public PaintScheme PaintScheme
        {
            get { return (PaintScheme)((uint)getAttribute("appearanceBits") & 0x01); }

            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xfffffffe) | valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Bit 1. 0xFFFFFFFD is the complement of 1 &lt;&lt; 1, so only the mobility bit is cleared
        /// before the new value goes in.
        /// </summary>
        public Mobility mobility
        {
            get { return (Mobility)((uint)getAttribute("appearanceBits") >> 1 & 0x01); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xfffffffd) | valueInt << 1;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Bit 2, cleared by 0xFFFFFFFB, which is the complement of 1 &lt;&lt; 2.
        /// </summary>
        public FirePower firePower
        {
            get { return (FirePower)((uint)getAttribute("appearanceBits") >> 2 & 0x01); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xfffffffb) | valueInt << 2;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Two-bit field at bits 3–4. Example: appearanceBits 0x1F and value 2 give 0x1F &amp;
        /// 0xFFFFFFE7 = 0x07, then 0x07 | (2 &lt;&lt; 3) = 0x17. Reading back, (0x17 &gt;&gt; 3)
        /// &amp; 3 = 2. The value is ORed in without masking, so it must fit in two bits.
        /// </summary>
        public DamageState damageState
        {
            get { return (DamageState)((uint)getAttribute("appearanceBits") >> 3 & 0x3); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xffffffe7) | valueInt << 3;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Single bit 5. The lifeform compliance field (bits 5–8) covers this same bit.
        /// </summary>
        public Smoke smoke
        {
            get { return (Smoke)((uint)getAttribute("appearanceBits") >> 5 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xffffffdf) | valueInt << 5;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Two-bit field at bits 7–8. 0xFFFFFE7F clears both bits. The compliance field also spans
        /// these bits.
        /// </summary>
        public TrailingEffects trailingEffects
        {
            get { return (TrailingEffects)((uint)getAttribute("appearanceBits") >> 7 & 0x03); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xfffffe7f) | valueInt << 7;
                setAttribute("appearanceBits", ab);
            }
        }
        /// <summary>
        /// Three-bit field at bits 9–11, mask 0xFFFFF1FF. The canopy accessor below reads and
        /// writes exactly the same bits.
        /// </summary>
        public HatchState hatchState
        {
            get { return (HatchState)((uint)getAttribute("appearanceBits") >> 9 & 0x7); }
            set
            {
                uint valueInt = (uint)value;
                uint ab = (uint)getAttribute("appearanceBits");
                ab = (ab & 0xfffff1ff) | valueInt << 9;
                setAttribute("appearanceBits", ab);
            }
        }

        /// <summary>
        /// Uses the LightType's integer value as a bit index, so each light takes one bit. Only
        /// that bit is cleared before the shifted state is ORed in, so state is expected to be 0 or
        /// 1. Example: a type whose value is 12, with state 1, gives ab &amp; ~0x1000 followed by |
        /// 0x1000.
        /// </summary>
        public void setlightState(LightType type,LightState state)
        {
            uint valueInt = (uint)state;
            int shift = (int)type;
            valueInt <<= shift;
            uint ab = (uint)getAttribute("appearanceBits");
            ab &= ~((uint)(1 << shift));
            ab |= valueInt;
            setAttribute("appearanceBits", ab);
            
        }
        /// <summary>
        /// Reads the single bit at the index given by the LightType's integer value.
        /// </summary>
        public LightState lightState(LightType type)
        {
            return (LightState)((uint)getAttribute("appearanceBits") >> (int)type & 0x1);

        }
        // APPEARANCE BITS[15]; Flaming
        public Flaming flaming
        {
            // The setter shifts the value first, then clears bit 15 with 0xFFFF7FFF, the
            // complement of 1 << 15, then ORs it in. The accessors below use the same order.
            get { return (Flaming)((uint)getAttribute("appearanceBits") >> 15 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 15;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFFF7FFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }

        // APPEARANCE BITS[16]; Launcher
        public Launcher launcher
        {
            // Bit 16 is also the antenna bit and the low bit of density, so writing any of them
            // changes what the others read.
            get { return (Launcher)((uint)getAttribute("appearanceBits") >> 16 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 16;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFFEFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }

        // APPEARANCE BITS[17-18]; Camouflage type
        public CamouflageType camouflageType
        {
            // Two-bit field. 0xFFF9FFFF clears bits 17 and 18, which also lie inside the density
            // field.
            get { return (CamouflageType)((uint)getAttribute("appearanceBits") >> 17 & 0x3); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 17;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFF9FFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[19]; Concealed
        public Concealed concealed
        {
            // Bit 19, which is also the top bit of the density field.
            get { return (Concealed)((uint)getAttribute("appearanceBits") >> 19 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 19;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFF7FFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[21]; Frozen status
        public FrozenStatus frozenStatus
        {
            // Packed appearance bit, kept apart from the frozenBit attribute. Setting one does not
            // set the other.
            get { return (FrozenStatus)((uint)getAttribute("appearanceBits") >> 21 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 21;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFDFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[22]; Power Plant status
        public PowerPlantStatus powerPlantStatus
        {
            // Shares bit 22 with internalHeatStatus. Both accessors read and write the same bit.
            get { return (PowerPlantStatus)((uint)getAttribute("appearanceBits") >> 22 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 22;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFBFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[23]; State
        public State state
        {
            // Single bit 23, cleared by 0xFF7FFFFF before the new value is ORed in.
            get { return (State)((uint)getAttribute("appearanceBits") >> 23 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 23;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFF7FFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[24]; Tent
        public Tent tent
        {
            // Bit 24, which is also the low bit of primaryWeaponState.
            get { return (Tent)((uint)getAttribute("appearanceBits") >> 24 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 24;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFEFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[25]; Ramp
        public Ramp ramp
        {
            // Bit 25, which is also the high bit of primaryWeaponState.
            get { return (Ramp)((uint)getAttribute("appearanceBits") >> 25 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 25;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFDFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[30]; Surrender state
        public SurrenderState surrenderState
        {
            // Shares bit 30 with concealedStationary.
            get { return (SurrenderState)((uint)getAttribute("appearanceBits") >> 30 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 30;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xBFFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // APPEARANCE BITS[31]; Masked Cloaked
        public MaskedCloaked maskedCloaked
        {
            // Top bit of the word. Shifting a uint 1 left by 31 gives 0x80000000, and 0x7FFFFFFF
            // clears only that bit.
            get { return (MaskedCloaked)((uint)getAttribute("appearanceBits") >> 31 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 31;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0x7FFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }


        //Lifeform Appearance Bits
        // APPEARANCE BITS[9-11]; Canopy
        public Canopy canopy
        {
            // Same bits and mask as hatchState. Both accessors read the one three-bit field, so
            // only one meaning holds for a given entity.
            get { return (Canopy)((uint)getAttribute("appearanceBits") >> 9 & 0x7); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 9;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFFFF1FF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [5-8] Compliance
        public Compliance compliance
        {
            // Four-bit field at bits 5–8, mask 0xFFFFFE1F. Example: value 3 becomes 3 << 5 = 0x60.
            // This overlaps smoke and trailingEffects.
            get { return (Compliance)((uint)getAttribute("appearanceBits") >> 5 & 0xf); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 5;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFFFFE1F;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [24-25] Primary Weapon state
        public WeaponState primaryWeaponState
        {
            // Two-bit field at bits 24–25, mask 0xFCFFFFFF. It overlaps the tent and ramp bits.
            get { return (WeaponState)((uint)getAttribute("appearanceBits") >> 24 & 0x3); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 24;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFCFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [26-27] Secondary Weapon state
        public WeaponState secondaryWeaponState
        {
            // Two-bit field at bits 26–27. 0xF3FFFFFF clears both bits before the new state is
            // ORed in.
            get { return (WeaponState)((uint)getAttribute("appearanceBits") >> 26 & 0x3); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 26;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xF3FFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [30] Concealed Stationary
        public ConcealedStationary concealedStationary
        {
            // Bit 30, the same bit surrenderState uses.
            get { return (ConcealedStationary)((uint)getAttribute("appearanceBits") >> 30 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 30;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xBFFFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [16-19] Density
        public Density density
        {
            // Four-bit field at bits 16–19. Example: value 5 on a zero word gives 5 << 16 =
            // 0x50000. Writing density overwrites the launcher/antenna, camouflage and concealed
            // bits.
            get { return (Density)((uint)getAttribute("appearanceBits") >> 16 & 0xF); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 16;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFF0FFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }
        // [22] Internal Heat Status
        public InternalHeatStatus internalHeatStatus
        {
            // Bit 22, the same bit powerPlantStatus uses.
            get { return (InternalHeatStatus)((uint)getAttribute("appearanceBits") >> 22 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 22;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFBFFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }

        // [16] Antenna
        public Antenna antenna
        {
            // Bit 16, the same bit launcher uses.
            get { return (Antenna)((uint)getAttribute("appearanceBits") >> 16 & 0x1); }
            set
            {
                uint valueInt = (uint)value;
                valueInt = valueInt << 16;
                uint ab = (uint)getAttribute("appearanceBits");
                ab &= 0xFFFEFFFF;
                ab |= valueInt;
                setAttribute("appearanceBits", ab);
            }
        }

        public ForceType forceType { get { return (ForceType)getAttribute("forceType"); } set { setAttribute("forceType", value); } }
        public string markingText { get { return (string)getAttribute("markingText"); } set { setAttribute("markingText", value); } }
        public LifeformState lifeformState { get { return (LifeformState)getAttribute("lifeformState"); } set { setAttribute("lifeformState", value); } }
        /// <summary>
        /// The raw word behind all the field accessors above. Setting it replaces every packed
        /// field at once, as update does.
        /// </summary>
        public uint appearanceBits { get { return (uint)getAttribute("appearanceBits"); } set { setAttribute("appearanceBits", value); } }
        public uint capabilityBits { get { return (uint)getAttribute("capabilityBits"); } set { setAttribute("capabilityBits", value); } }
        /// <summary>
        /// Replacing the clock changes the sim time that later kinematic reads and writes use.
        /// Nothing here re-sends earlier values to the approximator.
        /// </summary>
        public Clock clock { get { return (Clock)getAttribute("clock"); } set { setAttribute("clock", value); } }

     
        public List<ArtPart> articulatedParts { get { return (List<ArtPart>)getAttribute("articulatedParts"); } set { setAttribute("articulatedParts", value); } }
        public List<AttPart> attachedParts { get { return (List<AttPart>)getAttribute("attachedParts"); } set { setAttribute("attachedParts", value); } }
        /// <summary>
        /// Assigning here swaps the approximator without copying any state into it; useDeadReckoner
        /// does that copying. Null makes the kinematic getters return the stored values.
        /// </summary>
        public Approximator approximator { get { return (Approximator)getAttribute("approximator"); } set { setAttribute("approximator", value); } }
        public ushort infraredSignatureIndex { get { return (ushort)getAttribute("infraredSignatureIndex"); } set { setAttribute("infraredSignatureIndex", value); } }
        public ushort acousticSignatureIndex { get { return (ushort)getAttribute("acousticSignatureIndex"); } set { setAttribute("acousticSignatureIndex", value); } }
        public ushort liveEntityMeasuredSpeed { get { return (ushort)getAttribute("liveEntityMeasuredSpeed"); } set { setAttribute("liveEntityMeasuredSpeed", value); } }
        /// <summary>
        /// Defaults to "" and is reset to "" by clearHostGlobalId. printDataToConsole calls
        /// ToString on it.
        /// </summary>
        public string hostGlobalId { get { return (string)getAttribute("hostGlobalId"); } set { setAttribute("hostGlobalId", value); } }

        //Fields for Constituent Part Attribute PDU
        public EntityStateMessage.ConstituentPartNature nature { get { return (EntityStateMessage.ConstituentPartNature)getAttribute("nature"); } set { setAttribute("nature", value); } }
        /// <summary>
        /// Stored under the key "partPosition", the same key the constructor seeds.
        /// </summary>
        public EntityStateMessage.ConstituentPartPosition partPostition { get { return (EntityStateMessage.ConstituentPartPosition)getAttribute("partPosition"); } set { setAttribute("partPosition", value); } }
        public EntityStateMessage.ConstituentPartStationName stationName { get { return (EntityStateMessage.ConstituentPartStationName)getAttribute("stationName"); } set { setAttribute("stationName", value); } }
        public ushort stationNumber { get { return (ushort)getAttribute("stationNumber"); } set { setAttribute("stationNumber", value); } }
        public Vector3f relativePosition { get { return (Vector3f)getAttribute("relativePosition"); } set { setAttribute("relativePosition", value); } }
        public float range { get { return (float)getAttribute("range"); } set { setAttribute("range", value); } }
        public float bearing { get { return (float)getAttribute("bearing"); } set { setAttribute("bearing", value); } }

        //Fields for Entity Information Interaction Control Attribute PDU
        public List<EntityStateMessage.PStruct> propulsionSystemsData
        {
            get { return (List<EntityStateMessage.PStruct>)getAttribute("propulsionSystemsData"); }
            set { setAttribute("propulsionSystemsData", value); }
        }

        public List<EntityStateMessage.VNStruct> vectoringNozzleSystemsData
        {
            get { return (List<EntityStateMessage.VNStruct>)getAttribute("vectoringNozzleSystemsData"); }
            set { setAttribute("vectoringNozzleSystemsData", value); }
        }

        /// <summary>
        /// Used to replace any Approximator with the provided DeadReckoner.  
        /// Sets the new Approximator equal to the previous values in the old Approximator.
        /// The replaced Approximator is deleted.
        /// Setting dr to null results in the default approximation of Entity's state.
        /// </summary>
        /// <param name="dr"></param>
        public void useDeadReckoner(DeadReckoner dr)
        {
            // Carries the current kinematic state into the new approximator. It uses the old
            // approximator's last valid values and times where there was one. Otherwise it uses
            // the raw stored values at the current sim time. algorithm and frozenBit are not
            // copied.
            if (dr != null)
            {
                // Captured before the swap, because the property reads the stored entry and would
                // return the new one afterwards.
                Approximator previous = approximator;
                approximator = dr;
                // Location and velocity share one validity time, and orientation and rotational
                // velocity share another. With no previous approximator, both times fall back to
                // clock.simTime.
                double locationTime = previous?.timeOfLastLocationValidity ?? clock.simTime;
                double orientationTime = previous?.timeOfLastOrientationValidity ?? clock.simTime;
                // These calls go to the approximator directly rather than through the
                // worldPosition-style setters, so the stored last-set entries stay unchanged.
                approximator.setLocation(previous?.locationAtTimeOfValidity ?? lastSetWorldPosition, locationTime);
                approximator.setVelocity(previous?.velocityAtTimeOfValidity ?? lastSetVelocity, locationTime);
                // Acceleration always comes from the stored last-set value, even when a previous
                // approximator exists, and is stamped with the location time.
                approximator.setAcceleration(lastSetAcceleration, locationTime);
                approximator.setOrientation(previous?.orientationAtTimeOfValidity ?? lastSetworldOrientation, orientationTime);
                // Rotational velocity also comes from the stored value, stamped with the
                // orientation time.
                approximator.setRotationalVelocity(lastSetRotationalVelocity, orientationTime);
            }
            else
            {
                // After this the kinematic getters fall back to the stored last-set values.
                Console.WriteLine("Warning: Setting Approximator to null.");
                approximator = null;
            }

        }

        /// <summary>
        /// Used to replace any Approximator with the provided Smoother.  
        /// Sets the new Approximator equal to the previous values in the old Approximator.
        /// The replaced Approximator is deleted.
        /// Setting sm to null results in the default approximation of Entity's state.
        /// </summary>
        /// <param name="sm"></param>
        public void useSmoother(Smoother sm)
        {
            // Delegates to useDeadReckoner, so a Smoother gets the same state carry-over, and a
            // null argument produces the same warning and fallback.
            useDeadReckoner(sm);
        }

        /// <summary>
        /// Returns the DeadReckoner being used as an Approximator for this instance.
        /// Returns null if the Approximator is not a DeadReckoner.
        /// </summary>
        /// <returns></returns>
        public DeadReckoner usingDeadReckoner()
        {
            // Returns the approximator typed as DeadReckoner when the runtime type check passes;
            // otherwise null, including when no approximator is installed.
            if (approximator is DeadReckoner)
                return (DeadReckoner)approximator;
            else
                return null;
        }

        /// <summary>
        /// Returns the Smoother being used as an Approximator for this instance.
        /// Returns null if the Approximator is not a Smoother.
        /// </summary>
        /// <returns></returns>
        public Smoother usingSmoother()
        {
            // Same check for Smoother, with null for any other approximator or none.
            if (approximator is Smoother)
                return (Smoother)approximator;
            else
                return null;
        }

        /// <summary>
        /// Used to control the Approximator being used for this instance's approximation of Entity state.
        /// For example: if statement is false, the default approximation will be used.
        /// This method replaces any Approximator that may already be in place.
        /// </summary>
        /// <param name="useDr"></param>
        public void useDeadReckoner(bool useDr)
        {
            // true installs a new DeadReckoner seeded from the current state. false drops the
            // approximator directly, without the warning that useDeadReckoner(null) prints.
            if (useDr)
                useDeadReckoner(new DeadReckoner());
            else
                approximator = null;
        }

        /// <summary>
        /// Used to control the Approximator being used for this instance's approximation of Entity state.
        /// For example: if statement is false, the default approximation will be used.
        /// This method replaces any Approximator that may already be in place.
        /// </summary>
        /// <param name="useSm"></param>
        public void useSmoother(bool useSm)
        {
            // Same as above but with a new Smoother, routed through useDeadReckoner for the state
            // carry-over.
            if (useSm)
                useDeadReckoner(new Smoother());
            else
                approximator = null;
        }

        //------------------------
        //--- Articulated Parts
        //------------------------
        /// <summary>
        /// Checks the articulated part list for the part with the passed type.
        /// If found, a reference to the ArtPart instance is returned.
        /// If not found, a new instance is created, added to the list and returned to the caller, providing the opportunity to populate its values.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ArtPart getArticulatedPart(ArtPartType type)
        {
            // Linear search on the live list, comparing myId to the enum's integer value. The
            // returned part is the stored one, so changes made by the caller land in the
            // repository.
            List<ArtPart> rp = this.articulatedParts;
            foreach (ArtPart ap in rp)
                if (ap.myId == (int)type)
                    return ap;
            // Not found: a new part is created, tagged with the id, appended and returned. While
            // parts are added only through here, each id appears at most once.
            ArtPart tmp = new ArtPart();
            tmp.myId = (int)type;
            rp.Add(tmp);
            return tmp;
        }

        //------------------------
        //--- Attached Parts
        //------------------------
        /// <summary>
        /// Checks the attached part list for the part with the passed stationId.
        /// If found, a reference to the AttPart instance is returned.
        /// If not found, a new instance is created, added to the list and returned to the caller, providing the opportunity to populate its values.
        /// </summary>
        /// <param name="stationId"></param>
        /// <returns></returns>
        public AttPart getAttachedPart(int stationId)
        {
            // Same find-or-create pattern keyed on station id. The returned part is the one held
            // in the list.
            List<AttPart> rp = this.attachedParts;
            foreach (AttPart ap in rp)
                if (ap.myStationId == stationId)
                    return ap;
            AttPart tmp = new AttPart();
            tmp.myStationId = stationId;
            rp.Add(tmp);
            return tmp;
        }


        /// <summary>
        /// Checks the Propulsion Systems Data part list for the part with the passed EngineRPM and PowerSetting 
        /// If found, a reference to the EntityStateMessage.PStruct instance is returned.
        /// If not found, the passed instance is added to the list and returned to the caller.
        /// </summary>
        /// <param name="propulsionStruct"></param>
        /// <returns></returns>
        public EntityStateMessage.PStruct getPropulsionSystemsData(EntityStateMessage.PStruct propulsionStruct)
        {
            // A match requires both power setting and engine RPM to be equal. The stored entry is
            // returned and the argument is ignored, so an equal pair is never added twice.
            List<EntityStateMessage.PStruct> rp = this.propulsionSystemsData;
            foreach (EntityStateMessage.PStruct ap in rp)
                if (ap.myPowerSetting == propulsionStruct.myPowerSetting && ap.myEngineRMP == propulsionStruct.myEngineRMP)
                    return ap;
            // No match: the caller's own instance is appended and returned.
            rp.Add(propulsionStruct);
            return propulsionStruct;
        }

        /// <summary>
        /// Checks the Vectoring Nozzle Systems Data part list for the part with the passed vertical and Horizontal deflection angles 
        /// If found, a reference to the EntityStateMessage.VNStruct instance is returned.
        /// If not found, the passed instance is added to the list and returned to the caller.
        /// </summary>
        /// <param name="vectoringNozzleStruct"></param>
        /// <returns></returns>
        public EntityStateMessage.VNStruct getVectoringNozzleSystemData(EntityStateMessage.VNStruct vectoringNozzleStruct)
        {
            // A match requires both deflection angles to be equal. Otherwise the passed instance
            // is appended and returned.
            List<EntityStateMessage.VNStruct> rp = this.vectoringNozzleSystemsData;
            foreach (EntityStateMessage.VNStruct ap in rp)
                if (ap.myVerticalDeflectionAngle == vectoringNozzleStruct.myVerticalDeflectionAngle && ap.myHorizontalDeflectionAngle == vectoringNozzleStruct.myHorizontalDeflectionAngle)
                    return ap;
            rp.Add(vectoringNozzleStruct);
            return vectoringNozzleStruct;
        }

        /// <summary>
        /// Resets to "", the constructor default, rather than null.
        /// </summary>
        public void clearHostGlobalId()
        {
            hostGlobalId = "";
        }

        /// <summary>
        /// Overwrites this repository from an incoming message. Scalars are replaced outright.
        /// Kinematic values go through the setters, so the approximator receives each one stamped
        /// with clock.simTime, not with the message timeStamp. Part lists are merged rather than
        /// replaced: local entries the message lacks are kept.
        /// </summary>
        internal void update(EntityStateMessage sm)
        {
            this.id = sm.id;
            this.entityIdentifier = sm.entityIdentifier;
            this.type = sm.type;
            this.guise = sm.guise;
            this.timeStamp = sm.timeStamp;
            // Through the setter, so the raw value is stored and the approximator is updated in
            // one step.
            this.worldPosition = sm.worldPosition;
            this.worldVelocity = sm.worldVelocity;
            this.worldAcceleration = sm.worldAcceleration;
            this.worldOrientation = sm.worldOrientation;
            this.rotationalVelocity = sm.rotationalVelocity;
            // The message enums are converted by numeric value, so the two enum types must agree
            // on their numbers.
            this.algorithm = (DeadReckonTypes)sm.deadReckoningType;
            this.frozenBit = sm.frozenBit;
            this.forceType = (ForceType)sm.forceType;
            this.markingText = sm.markingText;
            // Replaces the whole word, which covers every packed accessor and light bit in one
            // assignment.
            this.appearanceBits = sm.appearanceBits;
            this.capabilityBits = sm.capabilityBits;
            this.lifeformState = (LifeformState)sm.lifeformState;
            this.infraredSignatureIndex = sm.infraredSignatureIndex;
            this.acousticSignatureIndex = sm.acousticSignatureIndex;
            this.liveEntityMeasuredSpeed = sm.liveEntityMeasuredSpeed;
            this.hostGlobalId = sm.hostGlobalId;

            this.nature = sm.partNature;
            this.partPostition = sm.partPosition;
            this.stationName = sm.stationName;
            this.stationNumber = sm.stationNumber;
            this.relativePosition = sm.relativePosition;
            this.range = sm.range;
            this.bearing = sm.bearing;

            // Merges by id. An existing part is updated in place and a missing one is created by
            // getArticulatedPart. Parts absent from the message remain.
            for (int i = 0; i < sm.articulatedParts.Count; i++)
            {
                ArtPart tmp = getArticulatedPart((ArtPartType)sm.articulatedParts[i].myId); // tmp is a reference, not a new instance
                tmp.myId = sm.articulatedParts[i].myId;
                tmp.myAttachedTo = sm.articulatedParts[i].myAttachedTo;
                // Each parameter goes through setParameter on the local part, keyed by its
                // parameter type.
                for (int j = 0; j < sm.articulatedParts[i].myParameters.Count; j++)
                    tmp.setParameter((ParameterTypes)sm.articulatedParts[i].myParameters[j].myParameter, sm.articulatedParts[i].myParameters[j].myValue);
            }

            //AP updating
            for (int i = 0; i < sm.attachedParts.Count; i++)
                 getAttachedPart(sm.attachedParts[i].myStationId).myType = sm.attachedParts[i].myType;


            //Propulsion Data Updating   > pStruct is a reference, not a new instance
            for (int i = 0; i < sm.propulsionSystemsData.Count; i++)
            {
                // Merges by position, not by value. The local list grows by one each time i
                // reaches its length. Example: one local entry and three incoming gives overwrite
                // at 0, append at 1, append at 2. Local entries past the message's count are left
                // as they were.
                if (i == this.propulsionSystemsData.Count)
                    this.propulsionSystemsData.Add(new EntityStateMessage.PStruct());
                EntityStateMessage.PStruct pStruct = this.propulsionSystemsData[i];
                pStruct.myPowerSetting = sm.propulsionSystemsData[i].myPowerSetting;
                pStruct.myEngineRMP = sm.propulsionSystemsData[i].myEngineRMP;

            }

            //VN Data Updating     > vnStruct is a reference, not a new instance
            for (int i = 0; i < sm.vectoringNozzleSystemsData.Count; i++)
            {
                // Same positional merge for the vectoring nozzle entries.
                if (i == this.vectoringNozzleSystemsData.Count)
                    this.vectoringNozzleSystemsData.Add(new EntityStateMessage.VNStruct());
                EntityStateMessage.VNStruct vnStruct = this.vectoringNozzleSystemsData[i];
                vnStruct.myVerticalDeflectionAngle = sm.vectoringNozzleSystemsData[i].myVerticalDeflectionAngle;
                vnStruct.myHorizontalDeflectionAngle = sm.vectoringNozzleSystemsData[i].myHorizontalDeflectionAngle;

            }
        }

        /// <summary>
        /// Builds a new message from the current state. The kinematic fields use the getters, so
        /// with an approximator the message carries estimates for the current sim time rather than
        /// the last-set values. The part lists are rebuilt as new message objects, so the message
        /// does not share list entries with this repository.
        /// </summary>
        internal EntityStateMessage getStateMessage()
        {
            EntityStateMessage rv = new EntityStateMessage();

            rv.timeStamp = this.timeStamp;
            rv.id = this.id;
            rv.entityIdentifier = this.entityIdentifier;
            rv.type = this.type;
            rv.guise = this.guise;
            // Extrapolated when an approximator is installed; the lastSet* properties give the raw
            // values.
            rv.worldPosition = this.worldPosition;
            rv.worldVelocity = this.worldVelocity;
            rv.worldAcceleration = this.worldAcceleration;
            rv.worldOrientation = this.worldOrientation;
            rv.rotationalVelocity = this.rotationalVelocity;
            // Converted back to the message's enum by numeric value, mirroring the cast in update.
            rv.deadReckoningType = (EntityStateMessage.DeadReckoningAlgorithm)this.algorithm;
            rv.frozenBit = this.frozenBit;
            rv.forceType = (EntityStateMessage.ForceType)this.forceType;
            rv.markingText = this.markingText;
            rv.appearanceBits = this.appearanceBits;
            rv.capabilityBits = this.capabilityBits;
            rv.lifeformState = (EntityStateMessage.LifeformState)this.lifeformState;
            rv.infraredSignatureIndex = this.infraredSignatureIndex;
            rv.acousticSignatureIndex = this.acousticSignatureIndex;
            rv.liveEntityMeasuredSpeed = this.liveEntityMeasuredSpeed;
            rv.hostGlobalId = this.hostGlobalId;
            rv.partNature = this.nature;
            rv.partPosition = this.partPostition;
            rv.stationName = this.stationName;
            rv.stationNumber = this.stationNumber;
            rv.relativePosition = this.relativePosition;
            rv.range = this.range;
            rv.bearing = this.bearing;

            // Each list appends a new element and then fills it through index i, which assumes the
            // message's list starts empty.
            for (int i = 0; i < this.articulatedParts.Count; i++)
            {
                rv.articulatedParts.Add(new EntityStateMessage.ArtPart());
                rv.articulatedParts[i].myId = this.articulatedParts[i].myId;
                rv.articulatedParts[i].myAttachedTo = this.articulatedParts[i].myAttachedTo;
                // Presizes the parameter list to the number of entries about to be added.
                rv.articulatedParts[i].myParameters.Capacity = this.articulatedParts[i].myParameters.Count;
                for (int j = 0; j < this.articulatedParts[i].myParameters.Count; j++)
                {
                    rv.articulatedParts[i].myParameters.Add(new EntityStateMessage.Parameter());
                    rv.articulatedParts[i].myParameters[j].myParameter = (EntityStateMessage.ParameterTypes)this.articulatedParts[i].myParameters[j].myParameter;
                    rv.articulatedParts[i].myParameters[j].myValue = this.articulatedParts[i].myParameters[j].myValue;
                }
            }

            //attached parts stuff
            for (int i = 0; i < this.attachedParts.Count; i++)
            {
                // Attached parts copy only station id and type, the same two fields update merges.
                rv.attachedParts.Add(new EntityStateMessage.AttPart());
                rv.attachedParts[i].myStationId = this.attachedParts[i].myStationId;
                rv.attachedParts[i].myType = this.attachedParts[i].myType;
            }

            //Propulsion data
            for (int i = 0; i < this.propulsionSystemsData.Count; i++)
            {
                // Entries are copied in local list order, which is the position update merges by.
                rv.propulsionSystemsData.Add(new EntityStateMessage.PStruct());
                rv.propulsionSystemsData[i].myEngineRMP = this.propulsionSystemsData[i].myEngineRMP;
                rv.propulsionSystemsData[i].myPowerSetting = this.propulsionSystemsData[i].myPowerSetting;
            }

            //VN data
            for (int i = 0; i < this.vectoringNozzleSystemsData.Count; i++)
            {
                rv.vectoringNozzleSystemsData.Add(new EntityStateMessage.VNStruct());
                rv.vectoringNozzleSystemsData[i].myHorizontalDeflectionAngle = this.vectoringNozzleSystemsData[i].myHorizontalDeflectionAngle;
                rv.vectoringNozzleSystemsData[i].myVerticalDeflectionAngle = this.vectoringNozzleSystemsData[i].myVerticalDeflectionAngle;
            }

            return rv;
        }

        /// <summary>
        /// Dumps the state to the console. Kinematic lines show the approximated values at the
        /// current sim time. For articulated parts only id and attached-to are printed, and
        /// attached parts are not listed.
        /// </summary>
        public void printDataToConsole()
        {
            // ToString is called on id, markingText and hostGlobalId, so these must be non-null.
            // The constructor and clearHostGlobalId keep them as "".
            Console.WriteLine("StateRep: " + this.id.ToString());
            Console.WriteLine("--------");
            Console.WriteLine("Type: " + this.type.ToString());
            Console.WriteLine("Guise: " + this.guise.ToString());
            // With an approximator installed this value depends on when the dump runs.
            Console.WriteLine("World Position: " + this.worldPosition.ToString());
            Console.WriteLine("World Velocity: " + this.worldVelocity.ToString());
            Console.WriteLine("World Acceleration: " + this.worldAcceleration.ToString());
            Console.WriteLine("World Orientation: " + this.worldOrientation.ToString());
            Console.WriteLine("Rotational Velocity: " + this.rotationalVelocity.ToString());
            Console.WriteLine("Dead Reckoning Algorithm: " + this.algorithm.ToString());
            Console.WriteLine("Is Frozen: " + this.frozenBit.ToString());
            Console.WriteLine("Force Type: " + this.forceType.ToString());
            Console.WriteLine("Marking Text: " + this.markingText.ToString());
            Console.WriteLine("Acoustic Signature Index: " + this.acousticSignatureIndex.ToString());
            Console.WriteLine("Infrared Signature Index: " + this.infraredSignatureIndex.ToString());
            Console.WriteLine("Live Entity Measured Speed: " + this.liveEntityMeasuredSpeed.ToString());
            Console.WriteLine("Host Global Id: " + this.hostGlobalId.ToString());
            Console.WriteLine("Nature: " + this.nature);
            Console.WriteLine("Part Postition: " + this.partPostition);
            Console.WriteLine("Station Name: " + this.stationName);
            Console.WriteLine("Station Number: " + this.stationNumber.ToString());
            Console.WriteLine("Relative Position: " + this.relativePosition.ToString());
            Console.WriteLine("Range: " + this.range);
            Console.WriteLine("Bearing: " + this.bearing);
            Console.WriteLine("Articulated Parts Data:");
            // Prints each articulated part's id and attached-to but not its parameters.
            for (int i = 0; i < this.articulatedParts.Count; i++)
            {
                Console.WriteLine("   ID: " + this.articulatedParts[i].myId);
                Console.WriteLine("   Attached To: " + this.articulatedParts[i].myAttachedTo);
            }

            Console.WriteLine("Propulsion Systems Data:");
            // One pair of lines per propulsion entry, in list order.
            for (int i = 0; i < this.propulsionSystemsData.Count; i++)
            {
                Console.WriteLine("   EngineRMP: " + this.propulsionSystemsData[i].myEngineRMP);
                Console.WriteLine("   PowerSetting: " + this.propulsionSystemsData[i].myPowerSetting);
            }

            Console.WriteLine("Vectoring Nozzle System Data:");
            // One pair of lines per nozzle entry, in list order.
            for (int i = 0; i < this.vectoringNozzleSystemsData.Count; i++)
            {
                Console.WriteLine("   Horizontal Deflection Angle: " + this.vectoringNozzleSystemsData[i].myHorizontalDeflectionAngle);
                Console.WriteLine("   Vertical Deflection Angle: " + this.vectoringNozzleSystemsData[i].myVerticalDeflectionAngle);
            }

            Console.WriteLine("\n\n");
        }

    }
}
