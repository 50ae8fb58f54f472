using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ScratchP6
{
	readonly ITestOutputHelper o;
	public ScratchP6(ITestOutputHelper o) { this.o = o; }
	void Dump()
	{
		GameData gd = GameData.Instance;
		OrderMN om = gd._orderMN;
		o.WriteLine($"t={Time.time:F1} gold={gd._playerData.gold} fame={gd._playerData.totalFameExp} lvl={gd._playerData.playerFameLevel} delay={gd._currentClientComeDelay} sell={gd._currentSellCount} orders={om._currentOrderList.Count} state={gd._gameLoadingState} tut={gd._isNowTutorial}");
		foreach (GameObject g in om._currentOrderList)
		{
			OrderObj x = g.GetComponent<OrderObj>();
			o.WriteLine($"  {g.name} lo={x.listOrder} sp={x._specicalGuest} types={string.Join(",", x.orderTypeCount)} counts={string.Join(",", x.orderCount)} remain={x.remainTime:F1} arrived={x._arrivedChk} move={x._clientMoveState} pos={x.transform.position.x:F2}");
		}
	}
	void Oven(int i)
	{
		EmptyOvenMN e = GameData.Instance._kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>();
		o.WriteLine($"  oven{i} type={e._typeOven} state={e._ovenItem._ovenState} t={e._ovenItem._timer:F2} stack={GameData.Instance._kitchenMN._grilledFishStack.Count} gold={GameData.Instance._playerData.gold} fame={GameData.Instance._playerData.totalFameExp} ts={Time.timeScale} sellFish={GameData.Instance._taxData.sellFish}");
	}
	[Fact]
	public void Grill()
	{
		Run.Fresh();
		foreach (string c in new[] { "send IntroMN LoadGame", "send StoreMN LoadStoreData", "send FamousMN LoadFameData", "send GM LoadData", "wait 9" }) Run.Cmd(c);
		GameData.Instance._playerData._specialGuestExplain = true;
		Dump();
		for (int k = 0; k < 2; k++)
		{
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]"); Oven(0);
		Run.Cmd("send CollectionMN/_recipeObj[0] PurchaseAndGrilled"); Oven(0);
		Run.Cmd("wait 4.5"); Oven(0);
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]"); Oven(0);
		Run.Cmd("wait 4.5"); Oven(0);
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]"); Oven(0);
		Dump();
		Run.Cmd("wait 1"); Oven(0); Dump();
		}
		Run.Cmd("wait 5"); Oven(0); Dump();
	}
	[Fact]
	public void Look()
	{
		Run.Fresh();
		foreach (string c in new[] { "send IntroMN LoadGame", "send StoreMN LoadStoreData", "send FamousMN LoadFameData", "send GM LoadData", "wait 0.5" }) Run.Cmd(c);
		Dump();
		for (int i = 0; i < 8; i++) { Run.Cmd("wait 5"); Dump(); }
	}
}
