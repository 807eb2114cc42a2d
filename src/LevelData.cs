/*
 * Holds the static level table. Each LevelData pairs a level id with a list of task numbers and a
 * FaceId, and InitData fills a caller-supplied dictionary keyed by id with levels 1 to 60. The
 * task list repeats every five levels through {1}, {1,2}, {1,3}, {1,2,3}, {1,2,3,4}. FaceId
 * repeats every three levels through 0, 1, 2, so the full pairing repeats every fifteen levels.
 * The dictionary key always equals the stored id.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelData
{
    /// <summary>
    /// Same value as the dictionary key under which InitData stores the level.
    /// </summary>
    public int id;
    /// <summary>
    /// In the table every list starts with 1, has no duplicates and holds one to four entries.
    /// </summary>
    public List<int> Task;
    /// <summary>
    /// Always 0, 1 or 2 in the table and equal to (id - 1) mod 3; for example id 8 gives 7 mod 3 =
    /// 1.
    /// </summary>
    public int FaceId;
    /// <summary>
    /// Keeps the list reference as given, not a copy; InitData builds a fresh list for every level,
    /// so changing one level's Task leaves the others alone.
    /// </summary>
    public LevelData(int id, List<int> task, int FaceId)
    {
        this.id = id;
        this.Task = task;
        this.FaceId = FaceId;
    }
    /// <summary>
    /// Adds to the dictionary rather than replacing entries, so the dictionary must not already
    /// hold any key from 1 to 60. Dictionary.Add throws ArgumentException on a key already present:
    /// a second call with the same dictionary fails at id 1 and adds nothing. A null dictionary
    /// throws NullReferenceException at the first Add.
    /// </summary>
    public static void InitData(Dictionary<int, LevelData> LevelDataDictionary)
    {

        // Level 1 opens the first fifteen-level block; ids 16, 31 and 46 repeat its task list {1}
        // and FaceId 0.
        int id = 1;
        List<int> list1 = new() { 1};
        LevelData data = new LevelData(id, list1, 0);
        LevelDataDictionary.Add(id, data);

        // The task list is chosen by (id - 1) mod 5: id 2 gives 1, the second step of the cycle,
        // {1,2}.
        int id2 = 2;
        List<int> list2 = new() { 1, 2};
        LevelData data2 = new LevelData(id2, list2, 1);
        LevelDataDictionary.Add(id2, data2);

        // Task 3 without task 2 appears only in this slot of the five-step cycle, at ids 3, 8, 13
        // and every fifth level after.
        int id3 = 3;
        List<int> list3 = new() { 1,3 };
        LevelData data3 = new LevelData(id3, list3, 2);
        LevelDataDictionary.Add(id3, data3);

        int id4 = 4;
        List<int> list4 = new() { 1,2,3 };
        LevelData data4 = new LevelData(id4, list4, 0);
        LevelDataDictionary.Add(id4, data4);

        // The four-task list closes each five-level cycle at ids 5, 10, 15 and so on up to 60, and
        // is the longest list in the table.
        int id5 = 5;
        List<int> list5 = new() { 1,2,3,4 };
        LevelData data5 = new LevelData(id5, list5, 1);
        LevelDataDictionary.Add(id5, data5);

        // The task cycle restarts at {1} while FaceId is at 2, since the two cycles run out of
        // step; they line up again only at id 16.
        int id6 = 6;
        List<int> list6 = new() { 1 };
        LevelData data6 = new LevelData(id6, list6, 2);
        LevelDataDictionary.Add(id6, data6);

        int id7 = 7;
        List<int> list7 = new() { 1,2};
        LevelData data7 = new LevelData(id7, list7, 0);
        LevelDataDictionary.Add(id7, data7);

        int id8 = 8;
        List<int> list8 = new() { 1,3};
        LevelData data8 = new LevelData(id8, list8, 1);
        LevelDataDictionary.Add(id8, data8);

        int id9 = 9;
        List<int> list9 = new() { 1,2,3 };
        LevelData data9 = new LevelData(id9, list9, 2);
        LevelDataDictionary.Add(id9, data9);

        int id10 = 10;
        List<int> list10 = new() { 1,2,3,4 };
        LevelData data10 = new LevelData(id10, list10, 0);
        LevelDataDictionary.Add(id10, data10);

        int id11 = 11;
        List<int> list11 = new() { 1 };
        LevelData data11 = new LevelData(id11, list11, 1);
        LevelDataDictionary.Add(id11, data11);

        int id12 = 12;
        List<int> list12 = new() { 1, 2 };
        LevelData data12 = new LevelData(id12, list12, 2);
        LevelDataDictionary.Add(id12, data12);

        int id13 = 13;
        List<int> list13 = new() { 1, 3};
        LevelData data13 = new LevelData(id13, list13, 0);
        LevelDataDictionary.Add(id13, data13);

        int id14 = 14;
        List<int> list14 = new() { 1,2,3 };
        LevelData data14 = new LevelData(id14, list14, 1);
        LevelDataDictionary.Add(id14, data14);

        int id15 = 15;
        List<int> list15 = new() { 1,2,3,4};
        LevelData data15 = new LevelData(id15, list15, 2);
        LevelDataDictionary.Add(id15, data15);

        // Start of the second block: the same task list and FaceId as id 1, because 15 is a
        // multiple of both 5 and 3.
        int id16 = 16;
        List<int> list16 = new() { 1};
        LevelData data16 = new LevelData(id16, list16, 0);
        LevelDataDictionary.Add(id16, data16);

        int id17 = 17;
        List<int> list17 = new() { 1,2};
        LevelData data17 = new LevelData(id17, list17, 1);
        LevelDataDictionary.Add(id17, data17);

        int id18 = 18;
        List<int> list18 = new() { 1, 3};
        LevelData data18 = new LevelData(id18, list18, 2);
        LevelDataDictionary.Add(id18, data18);

        int id19 = 19;
        List<int> list19 = new() { 1,2,3 };
        LevelData data19 = new LevelData(id19, list19, 0);
        LevelDataDictionary.Add(id19, data19);

        int id20 = 20;
        List<int> list20 = new() { 1,2,3,4 };
        LevelData data20 = new LevelData(id20, list20, 1);
        LevelDataDictionary.Add(id20, data20);

        int id21 = 21;
        List<int> list21 = new() { 1};
        LevelData data21 = new LevelData(id21, list21, 2);
        LevelDataDictionary.Add(id21, data21);

        int id22 = 22;
        List<int> list22 = new() { 1,2};
        LevelData data22 = new LevelData(id22, list22, 0);
        LevelDataDictionary.Add(id22, data22);

        int id23 = 23;
        List<int> list23 = new() { 1,3};
        LevelData data23 = new LevelData(id23, list23, 1);
        LevelDataDictionary.Add(id23, data23);

        int id24 = 24;
        List<int> list24 = new() { 1,2,3 };
        LevelData data24 = new LevelData(id24, list24, 2);
        LevelDataDictionary.Add(id24, data24);

        int id25 = 25;
        List<int> list25 = new() { 1,2,3,4 };
        LevelData data25 = new LevelData(id25, list25, 0);
        LevelDataDictionary.Add(id25, data25);


        // (26 - 1) mod 5 = 0 gives {1} and (26 - 1) mod 3 = 1 gives FaceId 1, the same pairing as
        // id 11 and id 41.
        int id26 = 26;
        List<int> list26 = new() { 1};
        LevelData data26 = new LevelData(id26, list26, 1);
        LevelDataDictionary.Add(id26, data26);

        int id27 = 27;
        List<int> list27 = new() { 1,2};
        LevelData data27 = new LevelData(id27, list27, 2);
        LevelDataDictionary.Add(id27, data27);

        int id28 = 28;
        List<int> list28 = new() { 1,3};
        LevelData data28 = new LevelData(id28, list28, 0);
        LevelDataDictionary.Add(id28, data28);

        int id29 = 29;
        List<int> list29 = new() { 1,2,3 };
        LevelData data29 = new LevelData(id29, list29, 1);
        LevelDataDictionary.Add(id29, data29);

        int id30 = 30;
        List<int> list30 = new() { 1,2,3,4 };
        LevelData data30 = new LevelData(id30, list30, 2);
        LevelDataDictionary.Add(id30, data30);

        // Start of the third block, matching ids 1 and 16: task list {1} with FaceId 0.
        int id31 = 31;
        List<int> list31 = new() { 1 };
        LevelData data31 = new LevelData(id31, list31, 0);
        LevelDataDictionary.Add(id31, data31);

        int id32 = 32;
        List<int> list32 = new() { 1,2};
        LevelData data32 = new LevelData(id32, list32, 1);
        LevelDataDictionary.Add(id32, data32);

        int id33 = 33;
        List<int> list33 = new() { 1,3 };
        LevelData data33 = new LevelData(id33, list33, 2);
        LevelDataDictionary.Add(id33, data33);

        int id34 = 34;
        List<int> list34 = new() { 1,2,3 };
        LevelData data34 = new LevelData(id34, list34, 0);
        LevelDataDictionary.Add(id34, data34);

        int id35 = 35;
        List<int> list35 = new() { 1,2,3,4};
        LevelData data35 = new LevelData(id35, list35, 1);
        LevelDataDictionary.Add(id35, data35);

        int id36 = 36;
        List<int> list36 = new() { 1 };
        LevelData data36 = new LevelData(id36, list36, 2);
        LevelDataDictionary.Add(id36, data36);

        int id37 = 37;
        List<int> list37 = new() { 1, 2};
        LevelData data37 = new LevelData(id37, list37, 0);
        LevelDataDictionary.Add(id37, data37);

        int id38 = 38;
        List<int> list38 = new() { 1, 3};
        LevelData data38 = new LevelData(id38, list38, 1);
        LevelDataDictionary.Add(id38, data38);

        int id39 = 39;
        List<int> list39 = new() { 1,2,3 };
        LevelData data39 = new LevelData(id39, list39, 2);
        LevelDataDictionary.Add(id39, data39);

        int id40 = 40;
        List<int> list40 = new() { 1,2,3,4};
        LevelData data40 = new LevelData(id40, list40, 0);
        LevelDataDictionary.Add(id40, data40);

        int id41 = 41;
        List<int> list41 = new() { 1 };
        LevelData data41 = new LevelData(id41, list41, 1);
        LevelDataDictionary.Add(id41, data41);

        int id42 = 42;
        List<int> list42 = new() { 1,2};
        LevelData data42 = new LevelData(id42, list42, 2);
        LevelDataDictionary.Add(id42, data42);

        int id43 = 43;
        List<int> list43 = new() { 1, 3};
        LevelData data43 = new LevelData(id43, list43, 0);
        LevelDataDictionary.Add(id43, data43);

        int id44 = 44;
        List<int> list44 = new() { 1,2,3 };
        LevelData data44 = new LevelData(id44, list44, 1);
        LevelDataDictionary.Add(id44, data44);

        int id45 = 45;
        List<int> list45 = new() { 1,2,3,4 };
        LevelData data45 = new LevelData(id45, list45, 2);
        LevelDataDictionary.Add(id45, data45);

        // Start of the fourth and last block, again {1} with FaceId 0 as at ids 1, 16 and 31.
        int id46 = 46;
        List<int> list46 = new() { 1 };
        LevelData data46 = new LevelData(id46, list46, 0);
        LevelDataDictionary.Add(id46, data46);

        int id47 = 47;
        List<int> list47 = new() { 1,2};
        LevelData data47 = new LevelData(id47, list47, 1);
        LevelDataDictionary.Add(id47, data47);

        int id48 = 48;
        List<int> list48 = new() { 1, 3 };
        LevelData data48 = new LevelData(id48, list48, 2);
        LevelDataDictionary.Add(id48, data48);

        int id49 = 49;
        List<int> list49 = new() { 1,2,3 };
        LevelData data49 = new LevelData(id49, list49, 0);
        LevelDataDictionary.Add(id49, data49);

        // (50 - 1) mod 5 = 4 gives {1,2,3,4} and (50 - 1) mod 3 = 1 gives FaceId 1, matching id 5
        // and id 20 rather than id 10.
        int id50 = 50;
        List<int> list50 = new() { 1,2,3,4};
        LevelData data50 = new LevelData(id50, list50, 1);
        LevelDataDictionary.Add(id50, data50);

        int id51 = 51;
        List<int> list51 = new() { 1 };
        LevelData data51 = new LevelData(id51, list51, 2);
        LevelDataDictionary.Add(id51, data51);

        int id52 = 52;
        List<int> list52 = new() { 1, 2};
        LevelData data52 = new LevelData(id52, list52, 0);
        LevelDataDictionary.Add(id52, data52);

        int id53 = 53;
        List<int> list53 = new() { 1,3};
        LevelData data53 = new LevelData(id53, list53, 1);
        LevelDataDictionary.Add(id53, data53);

        int id54 = 54;
        List<int> list54 = new() { 1,2,3 };
        LevelData data54 = new LevelData(id54, list54, 2);
        LevelDataDictionary.Add(id54, data54);

        int id55 = 55;
        List<int> list55 = new() { 1,2,3,4};
        LevelData data55 = new LevelData(id55, list55, 0);
        LevelDataDictionary.Add(id55, data55);

        int id56 = 56;
        List<int> list56 = new() { 1 };
        LevelData data56 = new LevelData(id56, list56, 1);
        LevelDataDictionary.Add(id56, data56);

        int id57 = 57;
        List<int> list57 = new() { 1,2};
        LevelData data57 = new LevelData(id57, list57, 2);
        LevelDataDictionary.Add(id57, data57);

        int id58 = 58;
        List<int> list58 = new() { 1,3};
        LevelData data58 = new LevelData(id58, list58, 0);
        LevelDataDictionary.Add(id58, data58);

        int id59 = 59;
        List<int> list59 = new() { 1,2,3 };
        LevelData data59 = new LevelData(id59, list59, 1);
        LevelDataDictionary.Add(id59, data59);

        // Last entry: (60 - 1) mod 5 = 4 gives {1,2,3,4} and (60 - 1) mod 3 = 2 gives FaceId 2,
        // matching ids 15, 30 and 45. Keys end at 60 with no gaps from 1.
        int id60 = 60;
        List<int> list60 = new() { 1,2,3,4};
        LevelData data60 = new LevelData(id60, list60, 2);
        LevelDataDictionary.Add(id60, data60);

    }



}
