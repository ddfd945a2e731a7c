/*
 * Extends the dead reckoner so that a new location, velocity, acceleration, orientation or body
 * rate does not make the reported state jump. Instead, the state glides from what was being shown
 * to the new dead-reckoned track over a smoothing period. Each setter first calls resetPosSmoother
 * or resetOriSmoother, which sample the shown state at the set time, open a window and mark
 * coefficients dirty. The base setter then stores the new state. The approx queries return blended
 * values inside the window and base dead reckoning outside it. Coefficients are built lazily on
 * the first blended query, because they need the state the base setter has just stored.
 */
namespace lorsaRen;


public class Smoother : DeadReckoner
{

  
    /// <summary>
    /// Two reset times closer than this many seconds count as one update, so several setters called
    /// for the same update share one start point.
    /// </summary>
    private static double theTimeTolerance = 0.001;
    /// <summary>
    /// Process-wide switch checked by both reset methods; when false, each reset closes the window
    /// instead of opening one.
    /// </summary>
    private static bool theMasterSmoothEnable = true;
    /// <summary>
    /// Period in seconds that the constructor gives to both position and orientation smoothing.
    /// </summary>
    private static double theDfltSmoothPeriod = 1.0;
  
    // Variables specific to the class Smoother
    private Vector3d myLastDrPos;
    /// <summary>
    /// Position being shown when the last position reset ran; start point of the first half of the
    /// blend.
    /// </summary>
    public Vector3d lastDrPos
    {
	  get {return myLastDrPos;}
	  set {myLastDrPos = value;}
	}

    /// <summary>
    /// Holds the last smoothPosition result; resetPosSmoother compares it with zero to tell whether
    /// a blended position was ever computed.
    /// </summary>
    private Vector3d mySmoothPos;
	public Vector3d smoothPos
	{
	  get {return mySmoothPos;}
	  set {mySmoothPos = value;}
	}

    /// <summary>
    /// Start velocity of the blend, paired with lastDrPos.
    /// </summary>
    private Vector3f myLastDrVel;
	public Vector3f lastDrVel
	{
	  get {return myLastDrVel;}
	  set {myLastDrVel = value;}
	}
	
	private Vector3f mySmoothVel;
	public Vector3f smoothVel
	{
	  get {return mySmoothVel;}
	  set {mySmoothVel = value;}
	}
	
	/// <summary>
	/// X1 and V1 are position and velocity at the window midpoint; A1 and A2 are the constant
	/// accelerations of the first and second halves, all set by initSmootherParams.
	/// </summary>
	private Vector3d myX1;
	public Vector3d X1
	{
	  get {return myX1;}
	  set {myX1 = value;}
	}
	
	private Vector3f myV1;
	public Vector3f V1
	{
	  get {return myV1;}
	  set {myV1 = value;}
	}
	
	private Vector3f myA1;
	public Vector3f A1
	{
	  get {return myA1;}
	  set {myA1 = value;}
	}
	
	private Vector3f myA2;
	public Vector3f A2
	{
	  get {return myA2;}
	  set {myA2 = value;}
	}
	
	/// <summary>
	/// tau is the position period, tau2 its half, tauSq4 the square of tau2, and the Inv values
	/// their reciprocals, kept consistent by setSmoothPeriod.
	/// </summary>
	private double myTau;
	public double tau
	{
	  get {return myTau;}
	  set {myTau = value;}
	}
	
	private double myTau2;
	public double tau2
	{
	  get {return myTau2;}
	  set {myTau2 = value;}
	}
	
	private double myTau2Inv;
	public double tau2Inv
	{
	  get {return myTau2Inv;}
	  set {myTau2Inv = value;}
	}
	
	private double myTauSq4;
	public double tauSq4
	{
	  get {return myTauSq4;}
	  set {myTauSq4 = value;}
	}
	
	private double myTauSq4Inv;
	public double tauSq4Inv
	{
	  get {return myTauSq4Inv;}
	  set {myTauSq4Inv = value;}
	}
	
	/// <summary>
	/// Time of the last position reset; a negative value makes resetPosSmoother return without
	/// doing anything.
	/// </summary>
	private double myLastSetTime;
	public double lastSetTime
	{
	  get {return myLastSetTime;}
	  set {myLastSetTime = value;}
	}
	
	/// <summary>
	/// End of the position window, lastSetTime + tau, or -1 when smoothing is switched off.
	/// </summary>
	private double myPostSmoothTime;
	public double postSmoothTime
	{
	  get {return myPostSmoothTime;}
	  set {myPostSmoothTime = value;}
	}
	
	/// <summary>
	/// lastSetTime + tau2, where smoothPosition and smoothVelocity switch from the A1 segment to
	/// the A2 segment.
	/// </summary>
	private double myHalfSmoothTime;
	public double halfSmoothTime
	{
	  get {return myHalfSmoothTime;}
	  set {myHalfSmoothTime = value;}
	}
	
	/// <summary>
	/// Orientation counterparts of lastSetTime and postSmoothTime, with oriTau as the orientation
	/// period.
	/// </summary>
	private double myLastSetOriTime;
	public double lastSetOriTime
	{
	  get {return myLastSetOriTime;}
	  set {myLastSetOriTime = value;}
	}

	
	private double myOriTau;
	public double oriTau
	{
	  get {return myOriTau;}
	  set {myOriTau = value;}
	}
	
	private double myPostSmoothOriTime;
	public double postSmoothOriTime
	{
	  get {return myPostSmoothOriTime;}
	  set {myPostSmoothOriTime = value;}
	}
	
	/// <summary>
	/// Times of the cached smoothOri and smoothTb, so a repeat query at the same time skips
	/// recomputation.
	/// </summary>
	private double myLastSmoothOriTime;
	public double lastSmoothOriTime
	{
	  get {return myLastSmoothOriTime;}
	  set {myLastSmoothOriTime = value;}
	}
	
	private double myLastSmoothTbTime;
	public double lastSmoothTbTime
	{
	  get {return myLastSmoothTbTime;}
	  set {myLastSmoothTbTime = value;}
	}
	/// <summary>
	/// Angle per second about smoothRotAxis that carries lastDrOri to the target orientation in
	/// oriTau.
	/// </summary>
	private double mySmoothRotRate;
	public double smoothRotRate
	{
	  get {return mySmoothRotRate;}
	  set {mySmoothRotRate = value;}
	}
	
	private Matrix3d myLastDrOri;
	public Matrix3d lastDrOri
	{
	  get {return myLastDrOri;}
	  set {myLastDrOri = value;}
	}
	
	private Matrix3d mySmoothOri;
	public Matrix3d smoothOri
	{
	  get {return mySmoothOri;}
	  set {mySmoothOri = value;}
	}
	
	/// <summary>
	/// Outer product of smoothRotAxis with itself, the axis term of the rotation formula in
	/// smoothBodyToGeoc.
	/// </summary>
	private Matrix3d mySmoothOmegaMx;
	public Matrix3d smoothOmegaMx
	{
	  get {return mySmoothOmegaMx;}
	  set {mySmoothOmegaMx = value;}
	}
	
	private Vector3d mySmoothRotAxis;
	public Vector3d smoothRotAxis
	{
	  get {return mySmoothRotAxis;}
	  set {mySmoothRotAxis = value;}
	}
	
	private TaitBryan mySmoothTb;
	public TaitBryan smoothTb
	{
	  get {return mySmoothTb;}
	  set {mySmoothTb = value;}
	}
	/// <summary>
	/// isDirty and oriIsDirty are set by the reset methods and cleared by the matching init
	/// methods.
	/// </summary>
	private bool myIsDirty;
	private bool myOriIsDirty;
	private bool myTbIsDirty;
	private bool mySmoothEnable;
	
	public bool isDirty
	{
	  get {return myIsDirty;}
	  set {myIsDirty = value;}
	}
	public bool oriIsDirty
	{
	  get {return myOriIsDirty;}
	  set {myOriIsDirty = value;}
	}
	public bool tbIsDirty
	{
	  get {return myTbIsDirty;}
	  set {myTbIsDirty = value;}
	}
	public bool smoothEnable
	{
	  get {return mySmoothEnable;}
	  set {mySmoothEnable = value;}
	}
  
	/// <summary>
	/// Every time field starts at -1, so for non-negative query times the approx methods fall back
	/// to dead reckoning until a reset opens a window.
	/// </summary>
	public Smoother()
    {
		myLastDrPos = new Vector3d();
		myLastDrPos = new Vector3d();
		mySmoothPos = new Vector3d();
		mySmoothVel = new Vector3f();
		myX1 = new Vector3d();
		myV1 = new Vector3f();
		myA1 = new Vector3f();
		myA2 = new Vector3f();
		myTau = -1.0;
		myTau2 = -0.5;
		myTau2Inv = -2.0;
		myTauSq4 = 0.25;
		myTauSq4Inv = 4.0;
		myLastSetTime = -1.0;
		myPostSmoothTime = -1.0;
		myHalfSmoothTime = -1.0;
		myOriTau = -1.0;
		myLastSetOriTime = -1.0;
		myPostSmoothOriTime = -1.0;
		myLastSmoothOriTime = -1.0;
		myLastSmoothTbTime = -1.0;
		mySmoothRotRate = 0.0;
		myLastDrOri = new Matrix3d();
		mySmoothOri = new Matrix3d();
		mySmoothOmegaMx = new Matrix3d();
		mySmoothRotAxis = new Vector3d();
		mySmoothTb = new TaitBryan();
		myIsDirty = false;
		myOriIsDirty = false;
		myTbIsDirty = false;
		mySmoothEnable = true;
		// Replaces the placeholder tau values above with the default period and its derived
		// constants.
		setSmoothPeriod(dfltSmoothPeriod());
		myOriTau = dfltSmoothPeriod();
    }

    // Virtual functions
    public override void setLocation(Vector3d loc, double timeNow) 
    {resetPosSmoother(timeNow); base.setLocation(loc, timeNow);}
    /// <summary>
    /// Blends only when curTime lies within the window and the entity is not frozen. setLocation
    /// resets the smoother before the base stores the location, so the start point is sampled from
    /// the old track.
    /// </summary>
    public override Vector3d approxLocation(double curTime) 
    {
	if (curTime > myPostSmoothTime || curTime < myLastSetTime || frozenBit)
	{
	  return base.deadReckonedLocation(curTime);
	}
	return smoothPosition(curTime);
    }
    /// <summary>
    /// Same reset-then-store order as setLocation; the start point must be sampled before the base
    /// state changes.
    /// </summary>
    public override void setVelocity(Vector3f vel, double curTime) 
    {resetPosSmoother(curTime); base.setVelocity(vel,curTime);}
    public override Vector3f approxVelocity(double curTime) 
    {
	if (curTime > myPostSmoothTime || curTime < myLastSetTime || frozenBit)
	{
	  return base.deadReckonedVelocity(curTime);
	}
	return smoothVelocity(curTime);
    }
    public override void setOrientation(TaitBryan ori, double t) 
    {resetOriSmoother(t);  base.setOrientation(ori, t);}
    /// <summary>
    /// Orientation version of approxLocation, returning Tait-Bryan angles converted from the
    /// smoothed body-to-geocentric matrix.
    /// </summary>
    public override TaitBryan approxEuler(double curTime) 
    {
	if (curTime > myPostSmoothOriTime || curTime < myLastSetOriTime || frozenBit)
	{
	  base.deadReckonEuler(curTime);
	  return DREuler;
	}
	// Note that the next step is to update the tb, myDREuler
	// It is, therefore, necessary to make sure that it has not
	// just been set by the below smoothBodyToGeoc call
	if (System.Math.Abs(curTime - myLastSmoothTbTime) >= 1e-30)
	{
	  smoothBodyToGeoc(curTime);
	  TaitBryan.BodyToRef_to_Euler(mySmoothOri, ref mySmoothTb);
	  myLastSmoothTbTime = curTime;
	}
  
	return mySmoothTb;
    }
  
    /// <summary>
    /// Acceleration changes the position track, so it too restarts the position blend; the getter
    /// below does no smoothing.
    /// </summary>
    public override void setAcceleration(Vector3f acc, double curTime) 
    {resetPosSmoother(curTime);  base.setAcceleration(acc,curTime);}
    public override Vector3f acceleration(double t) { return base.acceleration(t);}
  
    /// <summary>
    /// Body rates change the orientation track, so they restart the orientation blend.
    /// </summary>
    public override void setRotationalVelocity(Vector3f bodyRates, double curTime) 
    {resetOriSmoother(curTime);  base.setRotationalVelocity(bodyRates, curTime);}
    public override Vector3f rotationalVelocity(double t) { return base.rotationalVelocity(t);}
  
    /// <summary>
    /// Returns the smoothed matrix inside the orientation window and the base result otherwise;
    /// resetOriSmoother calls it to sample the start orientation.
    /// </summary>
    public override Matrix3d approxBodyToGeoc(double t) 
    {
	if (t > myPostSmoothOriTime || t < myLastSetOriTime) 
	{
	  return base.approxBodyToGeoc(t);
	}
	return smoothBodyToGeoc(t);
    }
  
    // Set the smoothing period
    public virtual void setSmoothPeriod(double t) 
    {
		// Example: t = 1 gives tau2 0.5, tau2Inv 2, tauSq4 0.25 and tauSq4Inv 4. A zero period
		// makes the reciprocals infinite, and the reset methods treat tau <= 0 as smoothing off.
		myTau = t;
		myTau2 = 0.5 * myTau;
		myTau2Inv = 1.0 / myTau2;
		myTauSq4 = myTau2 * myTau2;
		myTauSq4Inv = 1.0 / myTauSq4;
    }
  
    public virtual double smoothPeriod() { return myTau;}
  
    /// <summary>
    /// Static, so it applies to every Smoother and takes effect at each one's next reset.
    /// </summary>
    public static void setMasterSmoothEnable(bool onOff) {theMasterSmoothEnable = onOff;}
    public static bool masterSmoothEnable() {return theMasterSmoothEnable;}
  
    private static void setDfltSmoothPeriod(double smoothPeriod) {theDfltSmoothPeriod = smoothPeriod;}
    private static double dfltSmoothPeriod() {return theDfltSmoothPeriod;}
  
    /// <summary>
    /// Piecewise quadratic. Up to halfSmoothTime it starts at lastDrPos with lastDrVel and
    /// accelerates by A1; after that it starts at X1 with V1 and accelerates by A2. Coefficients
    /// are rebuilt first if a reset came since the last build.
    /// </summary>
    public Vector3d smoothPosition(double t) 
    {
		if (this.isDirty)
		  initSmootherParams();

		// Sort of, if (t < t_DR),
		//   smooth_position = x_next_o - (v_next_o + 
		//		         0.5*a_next_o*deltaT2)*deltaT2 +
		//		 (v_o + 0.5*deltaT1*a_o))*deltaT1
		// Or, if ( t > t_DR),
		//   smooth_position =  x_O + v_0 * deltaT2 - 0.5*a_0*deltaT2*deltaT2 +
		//		      a_next_0*deltaT2*deltaT2
		if (t > myHalfSmoothTime) {
	  
		  double deltaT = (t - myHalfSmoothTime);
		  double deltaT2 = 0.5 * deltaT;
		  for (int i = 0; i < 3; ++i)
		  {
			mySmoothPos[i] = myX1[i] + deltaT *(myV1[i] + deltaT2*myA2[i]);
		  }
		} else 
		{
	  
	  		double deltaT = (t - myLastSetTime);
	  		double deltaT2 = 0.5 * deltaT;
		 	for (int i = 0; i < 3; i++)
            {
				mySmoothPos[i] = myLastDrPos[i] + deltaT*(myLastDrVel[i] + deltaT2*myA1[i]);
			}
		}
		return mySmoothPos;
    }
    
    /// <summary>
    /// Time derivative of each smoothPosition segment, so the velocity matches the position curve
    /// being shown.
    /// </summary>
    public Vector3f smoothVelocity(double t) 
    {
		if (this.isDirty)
	  		this.initSmootherParams();
		
		// Sort of, if (t < t_DR),
		//   smooth_velocity = v_o + deltaT1*a_o
		// Or, if ( t > t_DR),
		//   smooth_velocity = v_0 + a_next0*deltaT2
		if (t > myHalfSmoothTime)
		{
	  		double deltaT = (t - myHalfSmoothTime);
	 		for (int i = 0; i < 3; i++)
            {
				// Computed in float, so the double time offset is narrowed first.
				mySmoothVel[i] = myV1[i] + ((float)deltaT)*myA2[i];
                
            }

		} else {
	  		double deltaT = (t - myLastSetTime);
			for(int i = 0; i < 3; i++)
			{
				mySmoothVel[i] = myLastDrVel[i] + ((float)deltaT)*myA1[i];
			}
		}
	return mySmoothVel;
    }
    
    /// <summary>
    /// Turns lastDrOri about the fixed smoothRotAxis by an angle that grows linearly with time
    /// since the orientation reset, reaching the full relative rotation at oriTau.
    /// </summary>
    public Matrix3d smoothBodyToGeoc(double t) 
    {
		if (this.myOriIsDirty) 
	  		this.initSmoothOriParams();

		if (System.Math.Abs(t - myLastSmoothOriTime) >= 1e-30)
		{
			Matrix3d smoothDR = (default);
			double deltaT = t - myLastSetOriTime;
			double phi = mySmoothRotRate * deltaT;
			double sinphi = System.Math.Sin(phi);
			double cosphi = System.Math.Cos(phi);
			double cosphic = 1.0 - cosphi;
			// Axis-angle rotation: axis outer product times (1 - cos), plus cos on the diagonal,
			// plus sin times the axis cross-product terms. With zero rate, phi is 0 and the result
			// is the identity.
			smoothDR[0, 0] = mySmoothOmegaMx[0, 0] * cosphic + cosphi;
			smoothDR[0, 1] = mySmoothOmegaMx[0, 1] * cosphic - mySmoothRotAxis[2]*sinphi;
			smoothDR[0, 2] = mySmoothOmegaMx[0, 2] * cosphic + mySmoothRotAxis[1]*sinphi;
			smoothDR[1, 0] = mySmoothOmegaMx[1, 0] * cosphic + mySmoothRotAxis[2]*sinphi;
			smoothDR[1, 1] = mySmoothOmegaMx[1, 1] * cosphic + cosphi;
			smoothDR[1, 2] = mySmoothOmegaMx[1, 2] * cosphic - mySmoothRotAxis[0]*sinphi;
			smoothDR[2, 0] = mySmoothOmegaMx[2, 0] * cosphic - mySmoothRotAxis[1]*sinphi;
			smoothDR[2, 1] = mySmoothOmegaMx[2, 1] * cosphic + mySmoothRotAxis[0]*sinphi;
			smoothDR[2, 2] = mySmoothOmegaMx[2, 2] * cosphic + cosphi;
	
			// Right-multiplying applies the relative rotation in the start orientation's frame,
			// the same order initSmoothOriParams used to derive it.
			mySmoothOri = myLastDrOri * smoothDR;
			myLastSmoothOriTime = t;
		}
		return mySmoothOri;
    }
  
    // The private functions referenced
    private void initSmootherParams() 
    {
	  // Example in one axis with tau 1, zero velocities and acceleration, locationAtTimeOfValidity
	  // 1 and lastDrPos 0, giving X1 0.5, V1 2, A1 4 and A2 -4. The first half reaches 0 + 0.5(0 +
	  // 0.25·4) = 0.5 at velocity 2, matching X1 and V1. The second half reaches 0.5 + 0.5(2 -
	  // 0.25·4) = 1 at velocity 0.
	  for (int i = 0; i < 3; ++i)
	  {
		myX1[i] = 0.5 * (locationAtTimeOfValidity[i] +
				      myLastDrPos[i])
			 + 0.25 * myTau2 * (3.0 * velocityAtTimeOfValidity[i] +
					      myLastDrVel[i])
			 + 0.5 * myTauSq4 * accel[i];
		
		// V1, A1 and A2 are computed in float while X1 stays double.
		myV1[i] = (float)myTau2Inv * ((float)locationAtTimeOfValidity[i] -
				 (float)myLastDrPos[i])
			+ 0.5f*(3.0f*velocityAtTimeOfValidity[i] - myLastDrVel[i])
			+ (float)myTau2 * (float)accel[i];
	  
		myA1[i] = (float)myTauSq4Inv * ((float)locationAtTimeOfValidity[i] - (float)myLastDrPos[i])
			 +1.5f*(float)myTau2Inv*(velocityAtTimeOfValidity[i] - myLastDrVel[i])
			 +accel[i];
	  
		myA2[i] = (-1.0f * (float)myTauSq4Inv) * ((float)locationAtTimeOfValidity[i] - (float)myLastDrPos[i])
			 -.5f * (float)myTau2Inv * (velocityAtTimeOfValidity[i] - myLastDrVel[i])
			 + (float)accel[i];
	  
	  }
	  
	  // Uses myLastSetTime from the last reset; the coefficients above are valid only together
	  // with this midpoint.
	  this.myHalfSmoothTime = myLastSetTime + myTau2;
	  myIsDirty = false;
    }
    
    /// <summary>
    /// Finds the single fixed-axis rotation from lastDrOri to the base orientation extrapolated
    /// oriTau ahead at the current body rates. It stores the result as axis, rate and axis outer
    /// product for smoothBodyToGeoc.
    /// </summary>
    private void initSmoothOriParams() 
    {
	  // These next three matrices are all body to ref type.  They aren't
	  // 'really valid
	  Matrix3d smoothDR, ddDR, curRot;
	  Vector3d rotVec;
	  double rotAngle;
  
	  // ddDR becomes the rotation over oriTau from the body rates; the rotAngle returned here is
	  // the rate magnitude and is overwritten below.
	  rotMatrixFromRotRatesAndTime(out ddDR, out curRot, out rotVec, out rotAngle, rotVel, myOriTau);
										
	  // Target orientation at the end of the window.
	  smoothDR = bodyToGeocAtTimeOfValidity*ddDR;
  
	  // Watch here.  This has to go from body to reference to make sense
	  // Also note the weird reference things here, it is to prevent
	  // multiple calls from getting messed up
	  curRot = Matrix3d.Transpose(myLastDrOri);
	  // The transpose inverts a rotation matrix, so ddDR is the relative rotation from the start
	  // orientation to the target.
	  ddDR = curRot*smoothDR;
	  rotAngleAndAxisFromRotMatrix(ref mySmoothRotAxis, ref rotAngle, ddDR);
  
	  // Have to account for the possibility that the rotAngle is zero.
	  if (rotAngle > 1e-30) 
	  {
		// Spreads the angle evenly over the window; for example, 0.5 rad with oriTau 1 s gives 0.5
		// rad/s.
		this.mySmoothRotRate = rotAngle/this.myOriTau;
  
		this.mySmoothOmegaMx[0, 0] = mySmoothRotAxis[0]*mySmoothRotAxis[0];
		this.mySmoothOmegaMx[0, 1] = mySmoothRotAxis[0]*mySmoothRotAxis[1];
		this.mySmoothOmegaMx[0, 2] = mySmoothRotAxis[0]*mySmoothRotAxis[2];
		this.mySmoothOmegaMx[1, 0] = mySmoothRotAxis[0]*mySmoothRotAxis[1];
		this.mySmoothOmegaMx[1, 1] = mySmoothRotAxis[1]*mySmoothRotAxis[1];
		this.mySmoothOmegaMx[1, 2] = mySmoothRotAxis[1]*mySmoothRotAxis[2];
		this.mySmoothOmegaMx[2, 0] = mySmoothRotAxis[0]*mySmoothRotAxis[2];
		this.mySmoothOmegaMx[2, 1] = mySmoothRotAxis[1]*mySmoothRotAxis[2];
		this.mySmoothOmegaMx[2, 2] = mySmoothRotAxis[2]*mySmoothRotAxis[2];

	  } else 
	  {
		// Rate 0 with a z axis and this matrix makes smoothBodyToGeoc yield the identity, so
		// lastDrOri is shown unchanged.
		this.mySmoothRotRate = 0.0;
		this.mySmoothRotAxis[0] = 0.0;
		this.mySmoothRotAxis[1] = 0.0;
		this.mySmoothRotAxis[2] = 1.0;
		this.mySmoothOmegaMx[0, 0] = 0.0;
		this.mySmoothOmegaMx[0, 1] = 0.0;
		this.mySmoothOmegaMx[0, 2] = 0.0;
		this.mySmoothOmegaMx[1, 0] = 0.0;
		this.mySmoothOmegaMx[1, 1] = 0.0;
		this.mySmoothOmegaMx[1, 2] = 0.0;
		this.mySmoothOmegaMx[2, 0] = 0.0;
		this.mySmoothOmegaMx[2, 1] = 0.0;
		this.mySmoothOmegaMx[2, 2] = 1.0;

	  }
	  myOriIsDirty = false;				
    }
    /// <summary>
    /// Must run before the base setter changes state. It captures the position and velocity shown
    /// at t as the blend start, then opens a window of length tau.
    /// </summary>
    public virtual void resetPosSmoother(double t) 
    {
		if (myLastSetTime < 0.0)
		{
	 		return;
		}
		// With smoothing off, postSmoothTime -1 makes approxLocation and approxVelocity use dead
		// reckoning for any time of 0 or more.
		if (!smoothEnable || !masterSmoothEnable() || myTau <= 0.0)
		{
	  		myPostSmoothTime = -1.0;
	  		return;
		}

		double timeDif = (t - myLastSetTime);
		// Resamples the start unless a blended position exists and t is within theTimeTolerance of
		// the last reset. Later setters for the same update therefore keep the start taken before
		// the first one changed the base state.
		if (mySmoothPos == Vector3d.Zero || System.Math.Abs(timeDif) > theTimeTolerance)
		{
	  		// Still inside the running window: start from the shown blended curve, so an update
	  		// mid-blend does not jump.
	  		if ((mySmoothPos != Vector3d.Zero) && (timeDif < myTau))
	  		{
				myLastDrPos = approxLocation(t);
				myLastDrVel = approxVelocity(t);
	  		} 
			else
	  		{
				// Reached when no blended position exists yet or at least tau has passed since the
				// last reset.
				myLastDrPos = deadReckonedLocation(t);
				myLastDrVel = deadReckonedVelocity(t);
	  		}
		}

		myLastSetTime = t;
		myPostSmoothTime = myLastSetTime + myTau;
		// The new base state is stored only after this returns, so coefficients are built later by
		// initSmootherParams.
		myIsDirty = true;
    }
    /// <summary>
    /// Orientation counterpart of resetPosSmoother, using lastDrOri being zero in place of
    /// smoothPos.
    /// </summary>
    public virtual void resetOriSmoother(double t) 
    {
		if (myLastSetOriTime < 0.0)
	  		return;

		if (!smoothEnable || !masterSmoothEnable() || myOriTau <= 0.0) 
		{
			myPostSmoothOriTime = -1.0;
	  		return;
		}

		double timeDif = (t - myLastSetOriTime);
		if (myLastDrOri == Matrix3d.Zero || 
		System.Math.Abs(timeDif) > theTimeTolerance) 
		{
	  		if (myLastDrOri != Matrix3d.Zero && timeDif < myOriTau) 
	  		{
				myLastDrOri = approxBodyToGeoc(t);
	 		} else 
	  		{
				// DRBodyToGeoc is filled by this call, so it is read only afterwards.
				deadReckonBodyToGeoc(t);
				myLastDrOri = DRBodyToGeoc;
	  		}
		}

		myLastSetOriTime = t;
		myPostSmoothOriTime = myLastSetOriTime + myOriTau;
		myOriIsDirty = true;
    }
    /// <summary>
    /// Builds rotation m for turning at rates r for time t. n is the unit axis, w the rate
    /// magnitude and mo the axis outer product. Example: r = (0, 0, 2) with t = 0.5 gives n = z, w
    /// = 2 and a 1 rad turn about z.
    /// </summary>
    private void rotMatrixFromRotRatesAndTime(out Matrix3d m, out Matrix3d mo, out Vector3d n, out double w, 
    Vector3f r, double t)
    {
	  m = (default);
	  mo = (default);
	  n = (default);
	  w = r.Length;
	  // Near-zero rates give the identity with a z axis and w 0, avoiding the division below.
	  if (w < 1e-30)
	  {
		m[0, 0] = 1.0; mo[0, 0] = 0.0;
		m[0, 1] = 0.0; mo[0, 1] = 0.0;
		m[0, 2] = 0.0; mo[0, 2] = 0.0;
		m[1, 0] = 0.0; mo[1, 0] = 0.0;
		m[1, 1] = 1.0; mo[1, 1] = 0.0;
		m[1, 2] = 0.0; mo[1, 2] = 0.0;
		m[2, 0] = 0.0; mo[2, 0] = 0.0;
		m[2, 1] = 0.0; mo[2, 1] = 0.0;
		m[2, 2] = 1.0; mo[2, 2] = 1.0;
		n[0] = 0.0; n[1] = 0.0; n[2] = 1.0;
		w = 0.0;
		return;

	  }
	  double winv = 1.0 / w;
	  n[0] = winv * r[0]; n[1] = winv * r[1]; n[2] = winv * r[2];

	  mo[0, 0] = n[0]*n[0];
	  mo[0, 1] = n[1]*n[0];
	  mo[0, 2] = n[2]*n[0];

	  mo[1, 0] = n[0]*n[1];
	  mo[1, 1] = n[1]*n[1];
	  mo[1, 2] = n[2]*n[1];

	  mo[2, 0] = n[0]*n[2];
	  mo[2, 1] = n[1]*n[2];
	  mo[2, 2] = n[2]*n[2];

	  double phi = w * t;

	  double sinphi = System.Math.Sin(phi);
	  double cosphi = System.Math.Cos(phi);
	  double cosphic = 1.0 - cosphi;

	  m[0, 0] = mo[0, 0]*cosphic + cosphi;
	  m[0, 1] = mo[0, 1]*cosphic - n[2]*sinphi;
	  m[0, 2] = mo[0, 2]*cosphic + n[1]*sinphi;
	  m[1, 0] = mo[1, 0]*cosphic + n[2]*sinphi;
	  m[1, 1] = mo[1, 1]*cosphic + cosphi;
	  m[1, 2] = mo[1, 2]*cosphic - n[0]*sinphi;
	  m[2, 0] = mo[2, 0]*cosphic - n[1]*sinphi;
	  m[2, 1] = mo[2, 1]*cosphic + n[0]*sinphi;
	  m[2, 2] = mo[2, 2]*cosphic + cosphi;
    }
    private void rotAngleAndAxisFromRotMatrix(ref Vector3d n, ref double phi, Matrix3d m)
    {
	  // The trace of a rotation is 1 + 2cos(phi). Rounding can push this value past ±1, hence the
	  // clamp before Acos.
	  double phiarg = 0.5*(m[0, 0] + m[1, 1] + m[2, 2] - 1.0);
	  double absphiarg = System.Math.Abs(phiarg);

	  if (absphiarg > 1.0) 
	  {
		absphiarg = 1.0;
		phiarg = (phiarg > 0.0) ? 1.0 : -1.0;
	  }
  
	  // Here phiarg is close to 1 and we have a singularity so we need to
	  // handle angles near zero and angles near Pi specially
	  if (1.0 - absphiarg < 1e-16) 
	  {
		// At a near-zero angle the axis is undefined, so z is used.
		if (phiarg > 0.0) 
		{
			phi = 0.0;
			n[0] = 0.0; n[1] = 0.0; n[2] = 1.0;
			return;
		}
		// The case where phi is close to Pi
		phi = System.Math.PI;
		// For a half-turn, m = 2nnᵀ - I, so each diagonal entry gives a squared axis component;
		// the signs come from the off-diagonals below.
		double nx2 = 0.5*m[0, 0] + 0.5;
		double ny2 = 0.5*m[1, 1] + 0.5;
		double nz2 = 0.5*m[2, 2] + 0.5;
  
		// A negative square means the matrix is not a valid half-turn, so a zero axis is returned.
		if (nx2 < 0.0 || ny2 < 0.0 || nz2 < 0.0)
		{
	  		// Bad bad, this means the rotation matrix wasn't valid near
	  		// psi = pi
	  		n[0] = 0.0;n[1] = 0.0; n[2] = 0.0;
	  		return;
		}
		n[0] = System.Math.Sqrt(nx2);
		n[1] = System.Math.Sqrt(ny2);
		n[2] = System.Math.Sqrt(nz2);
  
		// This next fix only works if one of nx, ny, nz is zero
		if (n[0] > 0.0) 
		{
			if (m[0, 1] < 0.0)
				n[1] = -n[1];
			if (m[0, 2] < 0.0) 
			{
				n[2] = -n[2];
				return;
			}
		} 
		else if (n[1] > 0.0 && m[1, 2] < 0.0) 
		{
		  	n[2] = -n[2];
		  	return;
		}
	  } 
	  else 
	  {
		// Acos gives phi in [0, π], so sin(phi) = sqrt(1 - cos²) is non-negative, and the axis is
		// the skew part of m divided by 2sin(phi). Example: a 90° turn about z,
		// [[0,-1,0],[1,0,0],[0,0,1]], gives phi π/2 and n = (0, 0, 1).
		phi = System.Math.Acos(phiarg);
		double nsina2i = 0.5 / System.Math.Sqrt(1.0 - phiarg*phiarg);
		n[0] = nsina2i * (m[2, 1] - m[1, 2]);
		n[1] = nsina2i * (m[0, 2] - m[2, 0]);
		n[2] = nsina2i * (m[1, 0] - m[0, 1]);
	  }
  
    }
}
