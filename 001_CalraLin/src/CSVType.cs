using System.Windows.Forms;

namespace CalraLin
{
	public enum CSVType 
	{
		LimitLine,//0
		Transducer,//1
		LossGain,//2
		None//3
	}
}
