/*
 * Models the current-sense gain as a real constant equal to the stored sense resistance,
 * independent of s.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Ri
{
		public class RiStandard : LoopResponseBase
		{
					
					double _rSenseValue;

			public double RsenseValue
					{
								get
								{
											return _rSenseValue;
								}
								set
								{
											// Every assignment, including those from the
											// constructors, passes through ValidateDouble using
											// the current behaviors.
											_rSenseValue = ValidationUtilities.ValidateDouble ( value, ValueBehavior, ViolationBehavior );
								}
					}

			
		#region Constructors

          public override Complex CalculateResponse(Complex s)
          {		
				return new Complex(RsenseValue,0);
          }
		
		public RiStandard(double rsenseValue)
			{
				RsenseValue = rsenseValue;
		  }
		
		public RiStandard(double rsenseValue, ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
		{
				// The behaviors are set before RsenseValue so that its setter validates with them.
				ValueBehavior = valueBehavior;
				
				ViolationBehavior = violationBehavior;

				RsenseValue = rsenseValue;
		  }

		 #endregion
		}
}
