/*
 * Floating player: above upLine, while not rising at 0.5 or more, gravity drops to 0.3; below
 * downLine it returns to 1.
 */
using UnityEngine;

public class DuckController : PlayerController {
	float gravityScale = 0.3f;

	protected override void Update () {
		if (alive){
			if (_rigid.position.y > StaticVariables.upLine && _rigid.velocity.y < 0.5f){
					_rigid.gravityScale = gravityScale;
			}else if (_rigid.position.y < StaticVariables.downLine){
				_rigid.gravityScale = 1f;
			}
		}
		base.Update();
	}
	
	
}
