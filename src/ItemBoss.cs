/*
 * Fills a scroll-list row for one boss: an avatar from the hero number, a dimmed tint when it
 * can't be attacked, and a completed marker.
 */
using UnityEngine;

public class ItemBoss : UIDragScrollView {

	[SerializeField]
	private UITexture avatarBoss;
	[SerializeField]
	private UILabel lblDescript;
	[SerializeField]
	private UILabel lblStt;
	[SerializeField]
	public  GUIButtonImage btViewGame;

	void OnEnable () {
		btViewGame.onClick = () => {
		};

	}

	public void SetData(BossEntity data, bool canAttack) {
		btViewGame.data = data;

		avatarBoss.mainTexture = Resources.Load<Texture>("GUI/hero" + data.hero);

		// Locked bosses get a grey-blue tint (89, 100, 125 over 255) at full alpha.
		avatarBoss.color = canAttack ? new Color(1, 1, 1) : new Color(89, 100, 125, 255) / 255;

		avatarBoss.GetComponent<Animator>().enabled = (canAttack && data.completed != 1);

		lblStt.gameObject.SetActive(data.completed == 1);
	}

	
}
