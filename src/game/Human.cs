// A person on an island map: the player, a resident or a companion living there.
using System;
using java.io;
using kairo.unity.io;
using data;
using main;

namespace game {
	public class Human {
		public Enemy enemyModel_;
		public int charId_ = -1;		// 住民のキャラ (charList_ の番号)、-1 = 住民ではない
		public float x_;
		public float y_;
		private int enemyIndex_ = -1;	// ロード中の仲間の番号 (player_.enemyBox_)

		public Human() { }

		public void Save(ByteArrayOutputStream o) {
			StreamUtil.WriteInt(o, charId_);
			StreamUtil.WriteInt(o, enemyModel_ == null ? -1 : AppData.GetInstance().player_.enemyBox_.IndexOf(enemyModel_));
			StreamUtil.WriteInt(o, BitConverter.SingleToInt32Bits(x_));
			StreamUtil.WriteInt(o, BitConverter.SingleToInt32Bits(y_));
		}

		public void Load(ByteArrayInputStream i) {
			charId_ = StreamUtil.ReadInt(i);
			enemyIndex_ = StreamUtil.ReadInt(i);
			x_ = BitConverter.Int32BitsToSingle(StreamUtil.ReadInt(i));
			y_ = BitConverter.Int32BitsToSingle(StreamUtil.ReadInt(i));
		}

		// 仲間はプレイヤーのロード後に結び付ける
		public void DeserializeFinal() {
			enemyModel_ = enemyIndex_ < 0 ? null : (Enemy) AppData.GetInstance().player_.enemyBox_.ElementAt(enemyIndex_);
		}
	}
}
