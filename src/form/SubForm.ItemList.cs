/*
 * Draws a four-tab item list with up to six visible rows and, while processStep_ is 1 to 3, a
 * centred overlay for the selected row. The overlays are a survival item's level-up cost, a
 * consumable's crafting quantity and cost, or an equipment combination recipe. It also builds and
 * runs a frame-by-frame particle sequence for level-up, creation, combination and strengthening.
 * InitSurvivalLvUp fills ary1_ with int[] particle entries and sets value1_ and value2_.
 * ProSurvivalLvUp then moves those particles each frame, steps processStep_ from 0 to 3 (4 when
 * strengthening) and, on confirmation, deducts the costs and applies the change. ary1_, value1_
 * and value2_ mean different things in the list and in the sequence: list rows and tab index
 * versus particles and counters.
 */
namespace form
{
    using kairo.unity.form;
    using kairo.unity.ui;
    using java.util;

    using ui = kairo.unity.ui;
    using util = kairo.unity.util;

    using data;
    using game;
    using main;

    using surface = kairo.unity.surface;
    using java.lang;

    public partial class SubForm : MyFormBase, JRunnable
    {
        /// <summary>
        /// Rows of ary1_ are object[] pairs of a JInteger kind and the item: 0 is Equip, 1 is
        /// Consumables, 2 is Survival. Touch areas are only added in step 0, so while an overlay is
        /// up the list underneath registers no input. Outside steps 0 to 3 nothing is drawn.
        /// </summary>
        private void DrawItemList(Graphics g)
        {
            // Window size, reused below to centre the empty-list text and the description, and to
            // size the dimming rectangle.
            int width = 223;
            int height = 174;

            if (processStep_ == 0 || processStep_ == 1 || processStep_ == 2 || processStep_ == 3)
            {
                // Each overlay step redraws the full list first, so the overlay always sits on top
                // of the current list.
                apdat_.DrawWindow(g, width, height, WINDOW_OFFSET_Y, "どうぐ一覧", true);

                // The array index matches value1_, the selected tab, and is used again to name the
                // tab in the empty-list message.
                string[] item = new string[] { "すべて", "そうび", "消耗品", "ｻﾊﾞｲﾊﾞﾙ" };
                g.SetColor(172, 164, 110);
                g.FillRect(5, 21, 213, 19);

                // The smaller font pushed here must be popped after the tab loop; the two
                // Language.English checks keep the push and pop paired.
                if (util.Language.English())
                {
                    g.PushFont(10);
                }
                for (int i = 0; i < item.Length; i++)
                {
                    // Tabs are 53 px apart, starting at x 6. For example, tab 2 starts at 6 + 2*53
                    // = 112 and its label is centred at 112 + 26 = 138.
                    int interval = 53;
                    apdat_.resCom_.DrawSeb(g, 6 + i * interval, 22, 2, value1_ == i ? 1 : 0);

                    g.SetColor(value1_ == i ? Graphics.GetColorOfRGB(97, 92, 55) : Graphics.GetColorOfRGB(221, 198, 33));
                    g.DrawString(item[i], 6 + i * interval + interval / 2, 22 + 4, 2);
                    // Only the first tab gets an extra 40 px on its left and only the last on its
                    // right, so touches just past the strip's ends still land on a tab.
                    int leftMargin = i == 0 ? 40 : 0;
                    int rightMargin = i == item.Length - 1 ? 40 : 0;
                    if (processStep_ == 0)
                    {
                        // The tab index is ORed into the low bits of the touch id; 1507328 has its
                        // low 16 bits clear, so i comes back out unchanged.
                        surface.GameView.AddTouch(g, 24, 6 + i * interval, 22, apdat_.resCom_.seb[2], 0, 1507328 | i,
                        surface.TouchOption.Create().Margin(leftMargin, rightMargin, 40, 0));
                    }
                }
                if (util.Language.English())
                {
                    g.PopFont();
                }

                int range = 53;
                // The two arrows around the selected tab bounce outward: frame_ / 12 % 3 cycles 0,
                // 1, 2, changing every 12 frames. At frame_ 30 the offset is 2, so the left arrow
                // sits 2 px further left and the right one 2 px further right.
                apdat_.resCom_.DrawSeb(g, (6 + value1_ * range - 1) - frame_ / 12 % 3, 31, 27, 0);
                apdat_.resCom_.DrawSeb(g, 6 + value1_ * range + 52 + frame_ / 12 % 3, 31, 27, 1);

                apdat_.DrawBox(g, 9, 41, 204, 109);
                if (processStep_ == 0) {
                    // Scroll bar for a six-row window over the whole list, shown only when the
                    // list itself has focus.
                    DrawScroll(g, 215, 41, 109, ary1_.Size(), 6);
                }
                // With no rows the method returns here, so no description and no overlay is drawn
                // even in steps 1 to 3.
                if (ary1_.Size() == 0)
                {
                    string text = "なにもありません";
                    // Tab 0 uses the generic text; the other tabs put their own label into the
                    // message.
                    if (value1_ != 0)
                    {
                        text = util.Language.LT("<0>はありません", item[value1_]);
                    }
                    g.SetColor(AppData.COLOR_FONT_GRAY);
                    g.DrawString(text, width / 2, 50, 2);
                    return;
                }

                // Stays empty unless the selected row falls inside the visible window, in which
                // case it is drawn under the list.
                string explain = string.Empty;
                // Row k of the window is drawn at y 48 - 3 + 17k, so the six rows cover 45 to 130
                // inside the box at 41.
                int pos = -3;
                int intervalY = 17;
                // Starts at scrollValue_ and stops early when the list ends, so a short last page
                // draws fewer than six rows.
                for (int i = scrollValue_; i < scrollValue_ + 6; i++)
                {
                    if (i >= ary1_.Size())
                    {
                        break;
                    }

                    object[] obj = (object[])ary1_.ElementAt(i);
                    int type = ((JInteger)obj[0]).IntValue();
                    if (i == select_)
                    {
                        g.SetColor(AppData.COLOR_COMMAND_BG);
                        g.FillRect(17, 48 + pos, 189, 15);
                        // The cursor arrow is only drawn when this form is on top and the list has
                        // focus.
                        if (processStep_ == 0 && apdat_.IsTopForm(this))
                        {
                            apdat_.resCom_.DrawSeb(g, 213, 55 + pos, 5);
                        }
                    }
                    if (processStep_ == 0)
                    {
                        // The touch id carries the absolute list index i, not the row number
                        // within the window.
                        surface.GameView.AddTouch(g, 11, 17, 48 + pos, 189, 15,
                         131072 | i, surface.TouchOption.Create(16));
                    }
                    // flag is set from the item's new_ field and adds a marker at the row's left
                    // edge. Every drawn row also gets its newDelete_ reset to 0, so drawing has
                    // this side effect on the item.
                    bool flag = false;
                    if (type == 0)
                    {
                        Equip item2 = (Equip)obj[1];
                        flag = item2.new_ == 0;
                        item2.newDelete_ = 0;
                        if (i == select_)
                        {
                            explain = item2.GetExplain();
                        }
                        item2.DrawIcon(g, 20, 48 + pos);
                        g.SetColor(item2.GetNum() != 0 ? AppData.COLOR_FONT_BLACK : AppData.COLOR_FONT_GRAY);
                        g.DrawString(item2.name_, 41, 50 + pos);
                        apdat_.resCom_.DrawSeb(g, 134, 56 + pos, 30, 1);
                        // The slot count is only shown when it is above 1.
                        if (1 < item2.GetSlotNum())
                        {
                            apdat_.DrawNumImage(g, 57, item2.GetSlotNum(), 137, 55 + pos);
                        }
                        // Item counts are right-aligned at x 183; a count of 0 also greys the
                        // name.
                        apdat_.DrawNumImage(g, 49, item2.GetNum(), 183, 51 + pos, 0, 2);
                    }
                    if (type == 1)
                    {
                        Consumables item2 = (Consumables)obj[1];
                        flag = item2.new_ == 0;
                        item2.newDelete_ = 0;
                        if (i == select_)
                        {
                            explain = item2.explain_;
                        }
                        item2.DrawIcon(g, 20, 48 + pos);
                        g.SetColor(item2.GetNum() != 0 ? AppData.COLOR_FONT_BLACK : AppData.COLOR_FONT_GRAY);
                        g.DrawString(item2.name_, 41, 50 + pos);
                        apdat_.DrawNumImage(g, 49, item2.GetNum(), 183, 51 + pos, 0, 2);
                    }
                    else if (type == 2)
                    {
                        Survival item3 = (Survival)obj[1];
                        flag = item3.new_ == 0;
                        item3.newDelete_ = 0;
                        if (i == select_)
                        {
                            explain = item3.explain_;
                        }
                        item3.DrawIcon(g, 20, 48 + pos);
                        // Survival names are black only when break_ is 1. The same value decides
                        // between a durability meter and the repair text, and IsNotLife items skip
                        // both.
                        g.SetColor(item3.break_ == 1 ? AppData.COLOR_FONT_BLACK : AppData.COLOR_FONT_GRAY);
                        g.DrawString(item3.name_, 41, 50 + pos);
                        if (item3.IsLvup())
                        {
                            g.SetColor(AppData.COLOR_FONT_GRAY);
                            // Shows the level it would reach, GetLv() + 1, only when IsLvup is
                            // true.
                            g.DrawString("Lv " + (item3.GetLv() + 1), 122, 50 + pos);
                        }
                        if (!item3.IsNotLife())
                        {
                            if (item3.break_ == 1)
                            {
                                apdat_.DrawMater(g, apdat_.resCom_, 47, 170, 52 + pos, item3.GetLifeRatio());
                            }
                            else
                            {
                                g.DrawString("修理中", 164, 50 + pos);
                            }
                        }
                    }
                    if (flag)
                    {
                        apdat_.resCom_.DrawSeb(g, 4, 48 + pos + 4, 20);
                    }
                    pos += intervalY;
                }

                // Light vertical divider at x 151 inside the list box.
                g.SetColor(222, 222, 222);
                g.FillRect(151, 42, 2, 107);

                g.SetColor(AppData.COLOR_FONT_BLUE);
                g.DrawString(explain, width / 2, 155, 2);

                // Under quality mode the list is covered with translucent black while an overlay
                // step is active.
                if (apdat_.CheckQuality())
                {
                    if (processStep_ == 1 || processStep_ == 2 || processStep_ == 3)
                    {
                        g.SetRenderMode(1, 128, 127);
                        g.SetColor(0, 0, 0);
                        g.FillRect(0, 0, width, height);
                        g.SetRenderMode();
                    }
                }

                // Survival level-up overlay; obj[1] is cast to Survival, so the selected row must
                // be of kind 2.
                if (processStep_ == 1)
                {
                    object[] obj = (object[])ary1_.ElementAt(select_);
                    Survival survival = (Survival)obj[1];
                    Vector value = survival.GetLvupPoint();
                    int addY = 0;
                    // One 17 px row per cost entry. A null cost vector still reserves one row, for
                    // the maximum-level message.
                    if (value != null)
                    {
                        addY = value.Size() * intervalY;
                    }
                    else
                    {
                        addY = intervalY;
                    }
                    int areaWidth = 142;
                    // With two cost entries addY is 34, so the height is 72 + 20 + 34 - 17 = 109.
                    // It is 17 less for an item with no durability row.
                    int areaHeight = 72 + 20 + addY - intervalY + (survival.IsNotLife() ? -intervalY : 0);

                    // All overlay coordinates below are relative to this centred origin; the
                    // origin is not reset in this method.
                    g.SetOrigin((SCREEN_WIDTH - areaWidth) / 2, (SCREEN_HEIGHT - areaHeight) / 2 + WINDOW_OFFSET_Y);
                    apdat_.DrawMiniWindow(g, 0, 0, areaWidth, areaHeight);

                    string name = survival.name_ + " Lv " + (survival.GetLv() + 1);
                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    g.DrawString(name, areaWidth / 2, 4, 2);
                    // The icon sits just left of the centred name, half the text width plus
                    // 20 px from the centre.
                    int posX = areaWidth / 2 - g.GetFont(null).StringWidth(name) / 2 - 20;
                    survival.DrawIcon(g, posX, 2);

                    // yGap lifts the cost box by 17 px when the durability line is not drawn.
                    int yGap = survival.IsNotLife() ? -intervalY : 0;
                    if (!survival.IsNotLife())
                    {
                        g.SetColor(AppData.COLOR_FONT_BLUE);
                        g.DrawString("耐久度", 60, 22, 4);
                        g.SetColor(AppData.COLOR_FONT_BLACK);
                        g.DrawString(survival.life_, 85, 23, 4);
                        apdat_.DrawMater(g, apdat_.resCom_, 47, 88, 26, survival.GetLifeRatio());
                    }

                    apdat_.DrawBox(g, 9, 37 + yGap, areaWidth - 15, 16 + addY);
                    if (value != null)
                    {
                        for (int i = 0; i < value.Size(); i++)
                        {
                            // Each entry is {point kind, amount}. The amount uses number style 45
                            // instead of 49 when the player holds fewer of that point than needed.
                            int[] cost = (int[])value.ElementAt(i);
                            int costTag = 0;
                            int amount = 1;

                            g.SetColor(181, 232, 205);
                            g.FillRect(17, 46 + i * intervalY + yGap, 16, 16);
                            apdat_.resCom_.DrawSeb(g, 17, 46 + i * intervalY + yGap, 44, cost[costTag]);

                            int nowColor = 49;
                            if (apdat_.player_.GetResearchPoint((Player.POINT)cost[costTag]) < cost[amount])
                            {
                                nowColor = 45;
                            }
                            apdat_.DrawNumImage(g, nowColor, cost[amount], 50, 49 + i * intervalY + yGap, 2, 2);
                        }
                        g.SetColor(AppData.COLOR_FONT_GRAY);
                        // The label is centred beside the cost rows: with two rows it sits at 48 +
                        // (34 - 17) / 2 = 56, plus yGap.
                        g.DrawString("消費", 82, 48 + (addY - intervalY) / 2 + yGap);
                    }
                    else
                    {
                        g.SetColor(AppData.COLOR_FONT_BLUE);
                        g.DrawString("ﾚﾍﾞﾙは最大です", 66, 48 + yGap, 2);
                    }
                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    // With no further level the command reads as going back instead of levelling
                    // up.
                    DrawCommand(g, value == null ? "もどる" : "ﾚﾍﾞﾙｱｯﾌﾟ", areaWidth / 2, areaHeight - 18, 2, true, true, Click());
                }
                else if (processStep_ == 2)
                {
                    // Consumable creation overlay; each cost amount is multiplied by createNum_,
                    // and craftMask turns false when any multiplied cost is more than the player
                    // holds.
                    object[] obj = (object[])ary1_.ElementAt(select_);
                    Consumables consumables = (Consumables)obj[1];
                    Vector value = consumables.GetCreatePoint();
                    int addY = 0;
                    if (value != null)
                    {
                        addY = value.Size() * intervalY;
                    }
                    else
                    {
                        addY = intervalY;
                    }
                    int areaWidth = 146;
                    // The fixed 8 px leaves room for the quantity row under the cost box.
                    int areaHeight = 72 + 20 + addY - intervalY + (8);

                    g.SetOrigin((SCREEN_WIDTH - areaWidth) / 2, (SCREEN_HEIGHT - areaHeight) / 2 + WINDOW_OFFSET_Y);
                    apdat_.DrawMiniWindow(g, 0, 0, areaWidth, areaHeight);

                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    g.DrawString(consumables.name_, areaWidth / 2, 4, 2);
                    int posX = areaWidth / 2 - g.GetFont(null).StringWidth(consumables.name_) / 2 - 20;
                    consumables.DrawIcon(g, posX, 2);

                    // Fixed 16 px lift, since this overlay has no durability line.
                    int yGap = -16;
                    apdat_.DrawBox(g, 9, 37 + yGap, areaWidth - 15, 16 + addY);

                    bool craftMask = true;
                    if (value != null)
                    {
                        for (int i = 0; i < value.Size(); i++)
                        {
                            int[] cost = (int[])value.ElementAt(i);
                            int costTag = 0;
                            int amount = 1;

                            g.SetColor(181, 232, 205);
                            g.FillRect(17, 46 + i * intervalY + yGap, 16, 16);
                            apdat_.resCom_.DrawSeb(g, 17, 46 + i * intervalY + yGap, 44, cost[costTag]);

                            int nowColor = 49;
                            if (apdat_.player_.GetResearchPoint((Player.POINT)cost[costTag]) < cost[amount] * createNum_)
                            {
                                craftMask = false;
                                nowColor = 45;
                            }
                            apdat_.DrawNumImage(g, nowColor, cost[amount] * createNum_, 50, 49 + i * intervalY + yGap, 2, 2);
                        }
                        g.SetColor(AppData.COLOR_FONT_GRAY);
                        g.DrawString("消費", 82, 48 + (addY - intervalY) / 2 + yGap);
                    }

                    int leftX = 11;
                    // The quantity row sits just below the cost box: 37 - 16 + 16 + addY + 4 = 41
                    // + addY.
                    int leftY = 37 + yGap + 16 + addY + 2 + 2;

                    // value2_ 0 means the quantity row has focus. It is highlighted and gets two
                    // 24 px buttons, with ids 16 and 18, 109 px apart. Their large outward margins
                    // let touches far to either side still hit them. Otherwise the whole row
                    // becomes one touch area.
                    if (value2_ == 0)
                    {
                        g.SetColor(AppData.COLOR_COMMAND_BG);
                        g.FillRect(leftX + 4 + 4 + 4 + 2 + 1, leftY, 95, 15);

                        int buttonX = leftX - 2 - 2;
                        int buttonY = leftY + 4 - 8;
                        int buttonW = 24 + 61 + 24;
                        surface.GameView.AddTouch(g, 21, buttonX, buttonY, 24, 24,
                            16,
                            surface.TouchOption.Create().Margin(240, 10, 20, 20));
                        surface.GameView.AddTouch(g, 20, buttonX + buttonW, buttonY, 24, 24,
                            18,
                            surface.TouchOption.Create().Margin(10, 240, 20, 20));
                    }
                    else
                    {
                        AddTouch(g, leftX + 4, leftY, 115, 15, Drug(851968));
                    }
                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    // The quantity uses number style 45 when the chosen amount cannot be paid.
                    apdat_.DrawNumImage(g, craftMask ? 49 : 45, createNum_, areaWidth / 2 - 16, leftY + 2, 0, 2);
                    g.DrawString("個", areaWidth / 2 + 16, leftY + 2, 2);

                    // The create command is only enabled when value2_ is 1, that is, when focus
                    // has moved off the quantity row.
                    DrawCommand(g, "作成する", areaWidth / 2, areaHeight - 18, 2, value2_ == 1, value2_ == 1, Drug(851969));
                }
                else if (processStep_ == 3)
                {
                    // Equipment combination overlay; obj[1] is cast to Equip, so the selected row
                    // must be of kind 0.
                    object[] obj = (object[])ary1_.ElementAt(select_);
                    int type = ((JInteger)obj[0]).IntValue();
                    Equip equip = (Equip)obj[1];

                    int areaWidth = 142;
                    // Grows 17 px per component: two components give 72 + 22 + 34 = 128.
                    int areaHeight = 72 + 22 + equip.compItem_.Length * intervalY;

                    g.SetOrigin((SCREEN_WIDTH - areaWidth) / 2, (SCREEN_HEIGHT - areaHeight) / 2 + WINDOW_OFFSET_Y);
                    apdat_.DrawMiniWindow(g, 0, 0, areaWidth, areaHeight);

                    // Shows the equipment's own name in red when none are held.
                    g.SetColor(equip.GetNum() <= 0 ? Graphics.GetColorOfRGB(255, 0, 0) : AppData.COLOR_FONT_BLACK);
                    g.DrawString(equip.name_, areaWidth / 2, 4, 2);
                    int posX = areaWidth / 2 - g.GetFont(null).StringWidth(equip.name_) / 2 - 20;
                    equip.DrawIcon(g, posX, 2);

                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    g.DrawString("+", areaWidth / 2, 4 + intervalY, 2);
                    // Components start one row down, below the "+" line.
                    int offsetY = intervalY;
                    bool ok = true;
                    for (int i = 0; i < equip.compItem_.Length; i++)
                    {
                        int[] cost = equip.compItem_[i];
                        // A component is either {0, equipment index, count}, which needs that many
                        // of another equipment, or {1, wood amount}. Any shortfall clears ok and
                        // draws that line in red.
                        if (cost[0] == 0)
                        {
                            Equip craftEquip = apdat_.equipList_[cost[1]];
                            craftEquip.DrawIcon(g, 12, 19 + i * intervalY + offsetY);
                            bool flag = cost[2] <= craftEquip.GetNum();
                            if (flag == false)
                            {
                                ok = false;
                            }
                            g.SetColor(flag ? AppData.COLOR_FONT_BLACK : Graphics.GetColorOfRGB(255, 0, 0));
                            g.DrawString(craftEquip.name_, 33, 21 + i * intervalY + offsetY);
                            apdat_.resCom_.DrawSeb(g, 102, 23 + i * intervalY + offsetY, flag ? 49 : 45, 13);
                            apdat_.DrawNumImage(g, flag ? 49 : 45, cost[2], 113, 22 + i * intervalY + offsetY);
                        }
                        else if (cost[0] == 1)
                        {
                            apdat_.resCom_.DrawSeb(g, 12, 19 + i * intervalY + offsetY, 44, 1);

                            bool flag = cost[1] <= apdat_.player_.GetResearchPoint(Player.POINT.WOOD);
                            if (flag == false)
                            {
                                ok = false;
                            }
                            g.SetColor(flag ? AppData.COLOR_FONT_BLACK : Graphics.GetColorOfRGB(255, 0, 0));
                            g.DrawString(Player.GetPointName(Player.POINT.WOOD), 33, 21 + i * intervalY + offsetY);
                            apdat_.resCom_.DrawSeb(g, 102, 23 + i * intervalY + offsetY, flag ? 49 : 45, 13);
                            apdat_.DrawNumImage(g, flag ? 49 : 45, cost[1], 113, 22 + i * intervalY + offsetY);
                        }
                    }
                    // The result box follows the components and one spare row: with two components
                    // it is at 21 + 34 + 17 = 72.
                    offsetY = 21 + equip.compItem_.Length * intervalY + intervalY;

                    apdat_.DrawBox(g, 9, offsetY, 127, 33);
                    // The real result name is only shown when compOk_ is 0 and compResult_ is not
                    // -1; otherwise the placeholder text stays.
                    string result = "？？？？？を作る";
                    if (equip.compOk_ == 0 && equip.compResult_ != -1)
                    {
                        result = apdat_.equipList_[equip.compResult_].name_;
                    }
                    if (value2_ == 0)
                    {
                        g.SetColor(AppData.COLOR_COMMAND_BG);
                        g.FillRect(16, offsetY + 9, 113, 15);
                        apdat_.resCom_.DrawSeb(g, 131, offsetY + 16 + 2, 5);
                    }
                    // Unlike the highlight, the touch area on the result line is added whatever
                    // value2_ is.
                    AddTouch(g, 16, offsetY + 9, 113, 15, Drug(851968));

                    // The result text is red when any component is short.
                    g.SetColor(ok ? AppData.COLOR_FONT_BLUE : Graphics.GetColorOfRGB(255, 0, 0));
                    g.DrawString(result, areaWidth / 2, offsetY + 12 - 1, 2);

                    g.SetColor(AppData.COLOR_FONT_BLACK);
                    DrawCommand(g, "戻る", areaWidth / 2, areaHeight - 18, 2, value2_ == 1, value2_ == 1, Drug(851969));
                }
            }
        }

        /// <summary>
        /// Builds a strengthening form whose target equipment is kept in compEquip_ for
        /// InitSurvivalLvUp and ProSurvivalLvUp.
        /// </summary>
        public static SubForm CreateSmithEquip(Equip e)
        {
            SubForm res = new SubForm(TYPE_SMITH_EQUIP);
            res.compEquip_ = e;
            return res;
        }
        /// <summary>
        /// Builds ary1_ as particle entries {kind, start y} for the animation that ProSurvivalLvUp
        /// moves. Combination entries for equipment add a third value, the equipment index. type_
        /// 24 reads a survival level-up cost, 26 a consumable creation cost, and TYPE_SMITH_EQUIP
        /// the strengthen cost. Every other type_ takes its particles from compEquip_'s components.
        /// </summary>
        private void InitSurvivalLvUp()
        {
            SetEvent(2);

            ary1_ = new Vector();
            Vector cost = null;
            int num = 1;
            // Only 24 and 26 read a cost vector here, and only 26 multiplies it by the chosen
            // quantity.
            if (type_ == 32) {
            } else if (type_ == 24) {
                cost = lvupSurvival_.GetLvupPoint();
            } else if (type_ == 26) {
                cost = createCons_.GetCreatePoint();
                num = createNum_;
            } else if (type_ == TYPE_SMITH_EQUIP) {
            }
            int endPos = 0;
            if (type_ == TYPE_SMITH_EQUIP)
            {
                // One kind-1 particle per unit of strengthen cost. endPos is decremented before
                // each insert, so entries start at -24, then -48, and so on.
                int space = 24;
                int max = compEquip_.GetStrengthenCost();
                for (int i = 0; i < max; i++)
                {
                    ary1_.AddElement(new int[] { 1, endPos -= space });
                }
            }
            else if (type_ == 24 || type_ == 26)
            {
                for (int i = 0; i < cost.Size(); i++)
                {
                    int[] real = (int[])cost.ElementAt(i);
                    int num2 = 0;
                    // The below-5 test looks at the single-unit amount, but the count uses the
                    // multiplied one. For example, amount 3 with num 2 gives item 6 and six
                    // particles. At 5 or more it is 5, plus one per MONEY_BY_ONE_COIN in item,
                    // plus one per 10 of the remainder.
                    int item = real[1] * num;
                    if (real[1] < 5)
                    {
                        num2 = item;
                    }
                    else
                    {
                        num2 = 5;
                        num2 += item / MONEY_BY_ONE_COIN;
                        num2 += item % MONEY_BY_ONE_COIN / 10;
                    }
                    for (int j = 0; j < num2; j++)
                    {
                        // These particles are stacked 12 px apart, starting at 0.
                        ary1_.AddElement(new int[] { real[0], endPos });
                        endPos -= 12;
                    }
                }
            }
            else
            {
                // Equipment components give one particle per required piece, carrying the
                // equipment index. Wood components give one particle per unit. All are spaced 24
                // px apart.
                int space = 24;
                for (int i = 0; i < compEquip_.compItem_.Length; i++)
                {
                    int[] real = compEquip_.compItem_[i];
                    if (real[0] == 0){
                        for (int j = 0; j < real[2]; j++)
                        {
                            ary1_.AddElement(new int[] { 0, endPos -= space, real[1] });
                        }
                    }
                    else if (real[0] == 1)
                    {
                        for (int j = 0; j < real[1]; j++)
                        {
                            ary1_.AddElement(new int[] { 1, endPos -= space });
                        }
                    }
                }
            }
            // value1_ becomes the fall speed per frame: 3 plus one per 20 particles, capped at 12.
            // For example, 90 particles give 3 + 4 = 7.
            value1_ = 3;
            value1_ += ary1_.Size() / 20;
            if (12 < value1_)
            {
                value1_ = 12;
            }
            // value2_ starts as the total particle count.
            value2_ = ary1_.Size();
        }
        /// <summary>
        /// Runs once per frame. Steps are: 0 particles fall, 1 effect and body animation, 2 a short
        /// hold, 3 wait for confirmation, and 4 strengthening only. Returns true to keep the form
        /// and Pop()'s result when it closes. The key pulse 1048576 is the skip input used by every
        /// step.
        /// </summary>
        private bool ProSurvivalLvUp()
        {
            // A free-running counter kept below int.MaxValue by the modulo.
            value4_ = (value4_ + 1) % int.MaxValue;
            bool item = canvas_.CheckKeyPulse(1048576);
            if (processStep_ == 0)
            {
                if (item)
                {
                    // Skipping clears every particle at once, which leads straight into the
                    // empty-list branch below.
                    ary1_.RemoveAllElements();
                }
                if (0 < ary1_.Size())
                {
                    // While particles remain, frame_ is kept on the loop GetNextLoopFrame gives
                    // for the current frame, of animation 33, or 34 when strengthening.
                    int[] real = apdat_.player_.GetNextLoopFrame(type_ == TYPE_SMITH_EQUIP ? 34 : 33, frame_);
                    frame_ = real[0];
                }
                else
                {
                    // Once all particles are gone, the next frame is checked. Step 1 starts when
                    // its second value is 0 or skip was pressed; otherwise the animation keeps
                    // looping.
                    int[] tmp = apdat_.player_.GetNextLoopFrame(type_ == TYPE_SMITH_EQUIP ? 34 : 33, frame_ + 1);
                    if (tmp[1] == 0 || item)
                    {
                        frame_ = 33;
                        value3_ = 0;
                        // value2_ counts up from -6 through step 1 and is what CheckEffectHit is
                        // asked about.
                        value2_ = -6;
                        processStep_ = 1;
                        return true;
                    }
                    tmp = apdat_.player_.GetNextLoopFrame(type_ == TYPE_SMITH_EQUIP ? 34 : 33, frame_);
                    frame_ = tmp[0];
                }
                
                // Walks backwards so RemoveElementAt does not shift an unvisited entry into the
                // current index and skip it. Each particle moves down by value1_ per frame and is
                // dropped once past 62.
                for (int i = ary1_.Size() - 1; 0 <= i; i--)
                {
                    int[] cost2 = (int[])ary1_.ElementAt(i);
                    cost2[1] += value1_;
                    if (62 < cost2[1])
                    {
                        ary1_.RemoveElementAt(i);
                    }
                }
            }
            else if (processStep_ == 1)
            {
                // value3_ stays 0 until CheckEffectHit(17, value2_) is true, then climbs by one
                // per frame and stops at 30. At the same time frame_ runs up to the last frame of
                // the body animation and stays there.
                value2_++;
                if (value3_ == 0)
                {
                    if (apdat_.CheckEffectHit(17, value2_))
                    {
                        value3_++;
                    }
                }
                else
                {
                    value3_++;
                    if (30 < value3_)
                    {
                        value3_ = 30;
                    }
                }
                
                int max = apdat_.resBody_.seb[type_ == TYPE_SMITH_EQUIP? 34 : 33].GetMaxFrame();
                frame_++;
                if (max - 1 < frame_)
                {
                    frame_ = max - 1;
                }
                // Step 2 begins only when both the animation and the value3_ count have finished,
                // or on skip.
                if ((frame_ == max - 1 && value3_ == 30) || item)
                {
                    frame_ = max - 1;
                    value3_ = 30;
                    value2_ = 0;
                    processStep_ = 2;
                }
            }
            else if (processStep_ == 2)
            {
                value2_++;
                // Step 2 is a short hold of 20 frames that the skip key ends early.
                if (20 < value2_ || item)
                {
                    // frame_ restarts at 0 for the looping animation 42 drawn in step 3.
                    frame_ = 0;
                    value2_ = 20;
                    processStep_ = 3;
                }
            }
            else if (processStep_ == 3)
            {
                SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);

                int max = apdat_.resBody_.seb[42].GetMaxFrame();
                frame_ = (frame_ + 1) % max;
                // Either the skip key or soft label 3 confirms. The effects below run once, then
                // the form closes or moves to step 4.
                if (item || apdat_.IsPushSoftLabel(3))
                {
                    if (type_ == 32)
                    {
                        // Combination spends every component: equipment counts are reduced and
                        // wood points are deducted. The combined equipment itself is also reduced
                        // by one.
                        for (int i = 0; i < compEquip_.compItem_.Length; i++)
                        {
                            int[] d = compEquip_.compItem_[i];
                            if (d[0] == 0)
                            {
                                apdat_.equipList_[d[1]].Add(-d[2]);
                            }
                            else if (d[0] == 1)
                            {
                                apdat_.player_.AddResearchPoint(1, Player.POINT.WOOD, -d[1], GET_COIN_TYPE.IN_GAME);
                            }
                        }
                        compEquip_.Add(-1);
                        // compOk_ is set to 0, and the result equipment is added only when
                        // compResult_ is not -1.
                        compEquip_.compOk_ = 0;
                        if (compEquip_.compResult_ != -1)
                        {
                            apdat_.equipList_[compEquip_.compResult_].Add(1);
                        }
                    }
                    else if (type_ == 24)
                    {
                        // Costs are read and deducted before LvUp, the same GetLvupPoint call the
                        // step 1 overlay uses to show them.
                        Vector lp = lvupSurvival_.GetLvupPoint();
                        if (lp != null)
                        {
                            for (int i = 0; i < lp.Size(); i++)
                            {
                                int[] cost = (int[])lp.ElementAt(i);
                                apdat_.player_.AddResearchPoint(1, (Player.POINT)cost[0], -cost[1], GET_COIN_TYPE.IN_GAME);
                            }
                        }
                        lvupSurvival_.LvUp();
                        // Search places 14, 15 and 8 each run their own event, passing the new
                        // effect value followed by a tab.
                        if (lvupSurvival_.searchPlace_ == 14)
                        {
                            apdat_.eventList_[526].ExeEvent(lvupSurvival_.GetSearchEffectValue() + "\t");
                        }
                        else if (lvupSurvival_.searchPlace_ == 15)
                        {
                            apdat_.eventList_[529].ExeEvent(lvupSurvival_.GetSearchEffectValue() + "\t");
                        }
                        else if (lvupSurvival_.searchPlace_ == 8)
                        {
                            apdat_.eventList_[532].ExeEvent(lvupSurvival_.GetSearchEffectValue() + "\t");
                        }
                    }
                    else if (type_ == 26)
                    {
                        // Creation adds createNum_ items first, then deducts each cost multiplied
                        // by createNum_.
                        createCons_.Add(createNum_);
                        Vector cp = createCons_.GetCreatePoint();
                        if (cp != null)
                        {
                            for (int i = 0; i < cp.Size(); i++)
                            {
                                int[] cost = (int[])cp.ElementAt(i);
                                apdat_.player_.AddResearchPoint(1, (Player.POINT)cost[0], -(cost[1] * createNum_), GET_COIN_TYPE.IN_GAME);
                            }
                        }
                    }
                    else if (type_ == TYPE_SMITH_EQUIP)
                    {
                        // The gold cost is read before strengthen_ is raised, so it is the cost
                        // that was shown. Strengthening then goes to step 4 instead of closing.
                        apdat_.player_.AddResearchPoint(1, Player.POINT.GOLD, -compEquip_.GetStrengthenCost(), GET_COIN_TYPE.IN_GAME);
                        compEquip_.strengthen_++;
                        frame_ = 0;
                        processStep_ = 4;
                        return true;
                    }
                    // Every other type closes here after its effects.
                    return Pop();
                }
            }
            else if (processStep_ == 4)
            {
                frame_++;
                // A skip during the first 20 frames only jumps the animation ahead. A
                // later skip runs event 192 and closes. Without input this step only advances
                // frames.
                if (item)
                {
                    if (frame_ <= 20)
                    {
                        frame_ = 20;
                        return true;
                    }
                    // Event 192 runs before the form is popped.
                    apdat_.eventList_[192].ExeEvent();
                    return Pop();
                }
            }
            // Any step without a closing path keeps the form open.
            return true;
        }
    }
}
