/// <summary>
/// Holds the integer error codes the server reports; CyberixApi treats None (0) as success and any
/// other value as an error. Besides System (10), the codes fall into blocks every 5000 from 10000,
/// with 10 between codes inside a block. The blocks are app 10000, users 15000, game user 20000,
/// gacha 25000, shop 30000, inventory 35000, gifts 40000, story 45000, transactions 50000, friend
/// bookmarks 55000, messages 60000 and items 65000.
/// </summary>
public class ServerErrorCode {

    // 正常.
    public const int None                               = 0;

    // システムエラー.
    public const int System                             = 10;

    // アプリケーションが利用できない.
    public const int AppUnable                          = 10000;

    // アプリケーションが存在しない.
    public const int AppUndefined                       = 10010;

    // ユーザーが存在しない.
    public const int UserNotExists                      = 15000;

    // ユーザーが認証できない.
    public const int UserNotConfirmed                   = 15010;

    // ユーザーのパスワードが一致しない.
    public const int UserInvalidPassword                = 15020;

    // ユーザーが既に存在する.
    public const int UserAlreadyExists                  = 15030;

    // ユーザー登録において必要項目が入力されていない不正がある.
    public const int UserInvalidParams                  = 15040;

    // ゲームユーザーが存在しない.
    public const int GameUserUndefined                  = 20000;

    // ガチャにてジェム数が足りない.
    public const int LotShortGem                        = 25000;

    // ガチャにてダイヤ数が足りない.
    public const int LotShortPoint                      = 25010;

    // ガチャにて未定義のガチャ機タイプのガチャを回した.
    public const int LotUnknownLotType                  = 25020;

    // ガチャが回せない.
    public const int LotUnable                          = 25030;

    // ショップ購入にてジェム数が足りない.
    public const int ShopShortGem                       = 30000;

    // ショップ購入にてダイヤ数が足りない.
    public const int ShopShortPoint                     = 30010;

    // ショップにてサポートしていないカテゴリが選択された.
    public const int ShopNotSupportCategory             = 30020;

    // インベントリが存在しない.
    public const int InventoryNotExists                 = 35000;

    // セット中のインベントリのため処理できない.
    public const int InventoryUsing                     = 35010;

    // 別ユーザーのインベントリのため処理できない.
    public const int InventoryAnotherUser               = 35020;

    // インベントリ数最大枠.
    public const int InventoryFull                      = 35030;

    // 消去できないアイテムを削除要求された.
    public const int InventoryCanNotRemove              = 35040;

    // 既にロッカーの最大数になっている.
    public const int InventoryLockerMax                 = 35050;

    // ギフトが存在しない.
    public const int GiftNotExists                      = 40000;

    // 既に収集済みの報酬.
    public const int GiftCollected                      = 40010;

    // 既にステージがセット中.
    public const int StorySelected                      = 45000;

    // セット中のステージが存在しない.
    public const int StoryNotSelect                     = 45010;

    // ステージが未定義.
    public const int StoryUndefinedStage                = 45020;

    // 必要なストーリーレベルが足りない.
    public const int StoryShortUserStoryLevel           = 45030;

    // 水が足りない為リリースできない.
    public const int StoryShortUserWater                = 45040;

    // 成長度が満たされていてるため栽培できない.
    public const int StoryFullGrowing                   = 45050;

    // 成長が満たされていないためリリースできない.
    public const int StoryNotFullGrowing                = 45060;

    // 他ユーザーが栽培中のため栽培できない.
    public const int StoryOtherCultivationMax           = 45070;

    // プレイ中のユーザー.
    public const int StoryOtherCultivationDuplication   = 45080;

    // エネルギーが満たされててるためエネルギー補充できない.
    public const int StoryFullWater                     = 45090;

    // ジェムが足りないためエネルギーを補充できない.
    public const int StoryShortGem                      = 45100;

    // 指定されたアイテムが存在しない.
    public const int TransactionNotExistsItem           = 50000;

    // 指定されたトランザクションIDが存在しない.
    public const int TransactionNotExistsTransactionId  = 50010;

    // 決済保留中ではないトランザクションIDが指定された.
    public const int TransactionNotPending              = 50020;

    // レシートが無効.
    public const int TransactionInvalidItunesReceipt    = 50030;

    // 未知のプラットフォームデータが指定された.
    public const int TransactionUnknownPlatform         = 50040;

    // フレンドブックマーク数の上限値を超えた.
    public const int FriendBookmarkFull                 = 55000;

    // 既にフレンドブックマークに登録されている.
    public const int FriendBookmarkDuplication          = 55010;

    // フレンドブックマークに登録されていない.
    public const int FriendBookmarkNotExists            = 55020;

    // それぞれの空フィールド
    public const int MessageBlank                       = 60000;

    // 指定されたメッセージが存在しない.
    public const int MessageNotExists                   = 60010;

    // アイテムが存在しない.
    public const int ItemUndefined                      = 65000;
}
