// The two scenes' tables: what a blank scene cannot know (see Scene.cs for the line format).
namespace Host
{
	public static class Tables
	{
		// Scene 0: the logo and the first-run story (IntroMN).
		public static readonly string[] Intro =
		{
			"IntroMN: IntroMN Fire",
			"IntroMN._introAnim *5 off",
			"IntroMN._introAnim[2] +TweenScale +TweenPosition",
			"IntroMN._logdingPanel *2",
			"IntroMN._mentObj *5 +TweenAlpha off",
			"IntroMN._introBlock off",
			"IntroMN._titleType *4",
			"IntroMN._ment *5",
			"IntroMN._introTimerLimit = 2 2 2",
			"IntroMN._logoTimerLimit = 2",
			"IntroMN._introChnage.duration = 1",
			"IntroMN.Fire.after = 2",
			"IntroMN.Fire.message = LogoEnd",
		};

		// Scene 1: the game, every manager GameData names, on an object named after it.
		public static readonly string[] Game =
		{
			"GM: GM",
			"UIMN: UIMN",
			"OrderMN: OrderMN",
			"CollectionMN: CollectionMN",
			"PurchaseMN: PurchaseMN",
			"KitchenMN: KitchenMN",
			"TaxMN: TaxMN",
			"FamousMN: FamousMN",
			"SoundMN: SoundMN",
			"StaffMN: StaffMN",
			"ManagerMN: ManagerMN",
			"StoreMN: StoreMN",
			"GotChaMN: GotChaMN",
			"StaffBuffMN: StaffBuffMN",
			"PartTimeJobMN: PartTimeJobMN",
			"UnitChangeMN: UnitChangeMN",
			"LoadingMN: LoadingMN",
			"AdsManager: AdsManager",
			"SocialMN: SocialMN",
			"FaceBookMN: FaceBookMN",
			"MicrodustMN: MicrodustMN",
			"BankMN: BankMN",
			"InappPurchaseMN: InappPurchaseMN",
			"LocalizationBuilder: LocalizationBuilder",
			"TutorialMN: TutorialMN",
			"GodBlessMN: GodBlessMN",
			"FirebaseMN: FirebaseMN",
			"LoadingDelay: LoadingDelay",
			"BackKeyMN: BackKeyMN",
			"ResearchCenterMN: ResearchCenterMN",
			"AchievementMN: AchievementMN",
			"IapSample: IapSample",
			"ServerMN: ServerMN",
			"NoticeMN: NoticeMN",
			"CouponMN: CouponMN",
			"SpriteLoadMN: SpriteLoadMN",
			"PackageMN: PackageMN",
			"UIMN._labelList *74",
			"ServerMN._url = $GAME_SERVER_URL",
		};
	}
}
