/*
 * Holds static accessors of the partial class atu. Each one returns the entry at a fixed index of
 * ewp. When that entry is null, it returns ewq called with the same index and two more integer
 * constants. All the accessors read the shared ewp and differ only in their three constants. The
 * index rises by one per method, from 4067 to 4251. Each second constant equals the previous
 * method's second constant plus its third, so consecutive calls use adjoining integer ranges with
 * no gap or overlap.
 */
using System;
using Renravia.ADO;

namespace aou;

internal partial class atu {
    
    /// <summary>
    /// Opens the run with index 4067 and constants 239601 and 8; 239601 + 8 = 239609, which is the
    /// second constant of aNG.
    /// </summary>
    public static String aNf() {
        // The ?? operator returns a non-null ewp[4067] without calling ewq; only a null entry
        // leads to ewq, whose result is returned unchanged.
        return ewp[4067] ?? ewq(4067, 239601, 8);
    }
    
    /// <summary>
    /// aNG and aNg differ only in letter case; C# treats them as distinct members, so callers must
    /// match the case exactly.
    /// </summary>
    public static String aNG() {
        return ewp[4068] ?? ewq(4068, 239609, 9);
    }
    
    /// <summary>
    /// Third constant 17 moves the next second constant to 239618 + 17 = 239635, which aNH uses.
    /// </summary>
    public static String aNg() {
        return ewp[4069] ?? ewq(4069, 239618, 17);
    }
    
    /// <summary>
    /// aNH through aNi all pass 2 as the third constant, so their second constants step by two:
    /// 239635, 239637, 239639, 239641.
    /// </summary>
    public static String aNH() {
        return ewp[4070] ?? ewq(4070, 239635, 2);
    }
    
    public static String aNh() {
        return ewp[4071] ?? ewq(4071, 239637, 2);
    }
    
    public static String aNI() {
        return ewp[4072] ?? ewq(4072, 239639, 2);
    }
    
    public static String aNi() {
        return ewp[4073] ?? ewq(4073, 239641, 2);
    }
    
    /// <summary>
    /// Two 19s in a row: 239643 + 19 = 239662 for aNj, then 239662 + 19 = 239681 for aNK.
    /// </summary>
    public static String aNJ() {
        return ewp[4074] ?? ewq(4074, 239643, 19);
    }
    
    public static String aNj() {
        return ewp[4075] ?? ewq(4075, 239662, 19);
    }
    
    public static String aNK() {
        return ewp[4076] ?? ewq(4076, 239681, 21);
    }
    
    public static String aNk() {
        return ewp[4077] ?? ewq(4077, 239702, 21);
    }
    
    public static String aNL() {
        return ewp[4078] ?? ewq(4078, 239723, 19);
    }
    
    public static String aNl() {
        return ewp[4079] ?? ewq(4079, 239742, 21);
    }
    
    /// <summary>
    /// Changing a third constant such as this 24 without shifting every later second constant would
    /// break the running-sum rule for all the accessors after it.
    /// </summary>
    public static String aNM() {
        return ewp[4080] ?? ewq(4080, 239763, 24);
    }
    
    /// <summary>
    /// aNm passes 30: 239787 + 30 = 239817, the second constant of aNN.
    /// </summary>
    public static String aNm() {
        return ewp[4081] ?? ewq(4081, 239787, 30);
    }
    
    public static String aNN() {
        return ewp[4082] ?? ewq(4082, 239817, 24);
    }
    
    public static String aNn() {
        return ewp[4083] ?? ewq(4083, 239841, 30);
    }
    
    public static String aNO() {
        return ewp[4084] ?? ewq(4084, 239871, 26);
    }
    
    public static String aNo() {
        return ewp[4085] ?? ewq(4085, 239897, 24);
    }
    
    public static String aNP() {
        return ewp[4086] ?? ewq(4086, 239921, 20);
    }
    
    public static String aNp() {
        return ewp[4087] ?? ewq(4087, 239941, 29);
    }
    
    public static String aNQ() {
        return ewp[4088] ?? ewq(4088, 239970, 22);
    }
    
    public static String aNq() {
        return ewp[4089] ?? ewq(4089, 239992, 22);
    }
    
    public static String aNR() {
        return ewp[4090] ?? ewq(4090, 240014, 27);
    }
    
    public static String aNr() {
        return ewp[4091] ?? ewq(4091, 240041, 19);
    }
    
    public static String aNS() {
        return ewp[4092] ?? ewq(4092, 240060, 19);
    }
    
    public static String aNs() {
        return ewp[4093] ?? ewq(4093, 240079, 20);
    }
    
    public static String aNT() {
        return ewp[4094] ?? ewq(4094, 240099, 17);
    }
    
    public static String aNt() {
        return ewp[4095] ?? ewq(4095, 240116, 31);
    }
    
    /// <summary>
    /// aNU passes 35, so aNu starts at 240147 + 35 = 240182.
    /// </summary>
    public static String aNU() {
        return ewp[4096] ?? ewq(4096, 240147, 35);
    }
    
    /// <summary>
    /// A third constant of 1 moves the chain on by only one: 240182 + 1 = 240183 for aNV.
    /// </summary>
    public static String aNu() {
        return ewp[4097] ?? ewq(4097, 240182, 1);
    }
    
    public static String aNV() {
        return ewp[4098] ?? ewq(4098, 240183, 2);
    }
    
    public static String aNv() {
        return ewp[4099] ?? ewq(4099, 240185, 2);
    }
    
    public static String aNW() {
        return ewp[4100] ?? ewq(4100, 240187, 2);
    }
    
    public static String aNw() {
        return ewp[4101] ?? ewq(4101, 240189, 2);
    }
    
    public static String aNX() {
        return ewp[4102] ?? ewq(4102, 240191, 2);
    }
    
    public static String aNx() {
        return ewp[4103] ?? ewq(4103, 240193, 2);
    }
    
    /// <summary>
    /// Another single step: 240195 + 1 = 240196, the second constant of aNy.
    /// </summary>
    public static String aNY() {
        return ewp[4104] ?? ewq(4104, 240195, 1);
    }
    
    public static String aNy() {
        return ewp[4105] ?? ewq(4105, 240196, 23);
    }
    
    public static String aNZ() {
        return ewp[4106] ?? ewq(4106, 240219, 24);
    }
    
    public static String aNz() {
        return ewp[4107] ?? ewq(4107, 240243, 25);
    }
    
    /// <summary>
    /// The switch in name prefix from aN to an does not break the sequence: index 4108 follows
    /// 4107, and 240243 + 25 = 240268.
    /// </summary>
    public static String anA() {
        return ewp[4108] ?? ewq(4108, 240268, 19);
    }
    
    public static String ana() {
        return ewp[4109] ?? ewq(4109, 240287, 19);
    }
    
    public static String anB() {
        return ewp[4110] ?? ewq(4110, 240306, 26);
    }
    
    public static String anb() {
        return ewp[4111] ?? ewq(4111, 240332, 27);
    }
    
    public static String anC() {
        return ewp[4112] ?? ewq(4112, 240359, 28);
    }
    
    public static String anc() {
        return ewp[4113] ?? ewq(4113, 240387, 22);
    }
    
    public static String anD() {
        return ewp[4114] ?? ewq(4114, 240409, 22);
    }
    
    public static String and() {
        return ewp[4115] ?? ewq(4115, 240431, 31);
    }
    
    public static String anE() {
        return ewp[4116] ?? ewq(4116, 240462, 31);
    }
    
    public static String ane() {
        return ewp[4117] ?? ewq(4117, 240493, 33);
    }
    
    public static String anF() {
        return ewp[4118] ?? ewq(4118, 240526, 35);
    }
    
    public static String anf() {
        return ewp[4119] ?? ewq(4119, 240561, 34);
    }
    
    public static String anG() {
        return ewp[4120] ?? ewq(4120, 240595, 36);
    }
    
    /// <summary>
    /// ang passes 42, so anH starts at 240631 + 42 = 240673.
    /// </summary>
    public static String ang() {
        return ewp[4121] ?? ewq(4121, 240631, 42);
    }
    
    public static String anH() {
        return ewp[4122] ?? ewq(4122, 240673, 39);
    }
    
    public static String anh() {
        return ewp[4123] ?? ewq(4123, 240712, 42);
    }
    
    public static String anI() {
        return ewp[4124] ?? ewq(4124, 240754, 40);
    }
    
    /// <summary>
    /// ani passes 47: 240794 + 47 = 240841 for anJ.
    /// </summary>
    public static String ani() {
        return ewp[4125] ?? ewq(4125, 240794, 47);
    }
    
    public static String anJ() {
        return ewp[4126] ?? ewq(4126, 240841, 39);
    }
    
    public static String anj() {
        return ewp[4127] ?? ewq(4127, 240880, 43);
    }
    
    public static String anK() {
        return ewp[4128] ?? ewq(4128, 240923, 25);
    }
    
    public static String ank() {
        return ewp[4129] ?? ewq(4129, 240948, 30);
    }
    
    public static String anL() {
        return ewp[4130] ?? ewq(4130, 240978, 37);
    }
    
    public static String anl() {
        return ewp[4131] ?? ewq(4131, 241015, 30);
    }
    
    public static String anM() {
        return ewp[4132] ?? ewq(4132, 241045, 24);
    }
    
    public static String anm() {
        return ewp[4133] ?? ewq(4133, 241069, 30);
    }
    
    public static String anN() {
        return ewp[4134] ?? ewq(4134, 241099, 33);
    }
    
    public static String ann() {
        return ewp[4135] ?? ewq(4135, 241132, 29);
    }
    
    public static String anO() {
        return ewp[4136] ?? ewq(4136, 241161, 32);
    }
    
    public static String ano() {
        return ewp[4137] ?? ewq(4137, 241193, 31);
    }
    
    public static String anP() {
        return ewp[4138] ?? ewq(4138, 241224, 29);
    }
    
    public static String anp() {
        return ewp[4139] ?? ewq(4139, 241253, 22);
    }
    
    public static String anQ() {
        return ewp[4140] ?? ewq(4140, 241275, 16);
    }
    
    public static String anq() {
        return ewp[4141] ?? ewq(4141, 241291, 22);
    }
    
    public static String anR() {
        return ewp[4142] ?? ewq(4142, 241313, 32);
    }
    
    /// <summary>
    /// anr and anS pass 2 and 1: 241345 + 2 = 241347, then 241347 + 1 = 241348 for ans.
    /// </summary>
    public static String anr() {
        return ewp[4143] ?? ewq(4143, 241345, 2);
    }
    
    public static String anS() {
        return ewp[4144] ?? ewq(4144, 241347, 1);
    }
    
    public static String ans() {
        return ewp[4145] ?? ewq(4145, 241348, 9);
    }
    
    public static String anT() {
        return ewp[4146] ?? ewq(4146, 241357, 12);
    }
    
    public static String ant() {
        return ewp[4147] ?? ewq(4147, 241369, 8);
    }
    
    public static String anU() {
        return ewp[4148] ?? ewq(4148, 241377, 17);
    }
    
    /// <summary>
    /// anu passes 53: 241394 + 53 = 241447, the second constant of anV.
    /// </summary>
    public static String anu() {
        return ewp[4149] ?? ewq(4149, 241394, 53);
    }
    
    public static String anV() {
        return ewp[4150] ?? ewq(4150, 241447, 33);
    }
    
    public static String anv() {
        return ewp[4151] ?? ewq(4151, 241480, 13);
    }
    
    public static String anW() {
        return ewp[4152] ?? ewq(4152, 241493, 8);
    }
    
    public static String anw() {
        return ewp[4153] ?? ewq(4153, 241501, 13);
    }
    
    public static String anX() {
        return ewp[4154] ?? ewq(4154, 241514, 7);
    }
    
    public static String anx() {
        return ewp[4155] ?? ewq(4155, 241521, 11);
    }
    
    /// <summary>
    /// anY, any and anZ each pass 7, so their second constants run 241532, 241539, 241546, and anz
    /// follows at 241553.
    /// </summary>
    public static String anY() {
        return ewp[4156] ?? ewq(4156, 241532, 7);
    }
    
    public static String any() {
        return ewp[4157] ?? ewq(4157, 241539, 7);
    }
    
    public static String anZ() {
        return ewp[4158] ?? ewq(4158, 241546, 7);
    }
    
    public static String anz() {
        return ewp[4159] ?? ewq(4159, 241553, 15);
    }
    
    /// <summary>
    /// The prefix turns to aO at index 4160, carrying on from anz's 241553 + 15 = 241568; aOA's own
    /// 53 leads to 241621.
    /// </summary>
    public static String aOA() {
        return ewp[4160] ?? ewq(4160, 241568, 53);
    }
    
    public static String aOa() {
        return ewp[4161] ?? ewq(4161, 241621, 15);
    }
    
    public static String aOB() {
        return ewp[4162] ?? ewq(4162, 241636, 15);
    }
    
    public static String aOb() {
        return ewp[4163] ?? ewq(4163, 241651, 10);
    }
    
    /// <summary>
    /// aOC passes 77: 241661 + 77 = 241738 for aOc.
    /// </summary>
    public static String aOC() {
        return ewp[4164] ?? ewq(4164, 241661, 77);
    }
    
    public static String aOc() {
        return ewp[4165] ?? ewq(4165, 241738, 14);
    }
    
    public static String aOD() {
        return ewp[4166] ?? ewq(4166, 241752, 30);
    }
    
    public static String aOd() {
        return ewp[4167] ?? ewq(4167, 241782, 17);
    }
    
    public static String aOE() {
        return ewp[4168] ?? ewq(4168, 241799, 29);
    }
    
    public static String aOe() {
        return ewp[4169] ?? ewq(4169, 241828, 6);
    }
    
    /// <summary>
    /// aOF passes 81, so aOf begins at 241834 + 81 = 241915.
    /// </summary>
    public static String aOF() {
        return ewp[4170] ?? ewq(4170, 241834, 81);
    }
    
    public static String aOf() {
        return ewp[4171] ?? ewq(4171, 241915, 7);
    }
    
    public static String aOG() {
        return ewp[4172] ?? ewq(4172, 241922, 8);
    }
    
    public static String aOg() {
        return ewp[4173] ?? ewq(4173, 241930, 16);
    }
    
    public static String aOH() {
        return ewp[4174] ?? ewq(4174, 241946, 19);
    }
    
    public static String aOh() {
        return ewp[4175] ?? ewq(4175, 241965, 19);
    }
    
    public static String aOI() {
        return ewp[4176] ?? ewq(4176, 241984, 13);
    }
    
    public static String aOi() {
        return ewp[4177] ?? ewq(4177, 241997, 10);
    }
    
    public static String aOJ() {
        return ewp[4178] ?? ewq(4178, 242007, 13);
    }
    
    public static String aOj() {
        return ewp[4179] ?? ewq(4179, 242020, 20);
    }
    
    public static String aOK() {
        return ewp[4180] ?? ewq(4180, 242040, 17);
    }
    
    public static String aOk() {
        return ewp[4181] ?? ewq(4181, 242057, 17);
    }
    
    public static String aOL() {
        return ewp[4182] ?? ewq(4182, 242074, 21);
    }
    
    /// <summary>
    /// aOl and aOM pass 34 and 43: 242095 + 34 = 242129, then 242129 + 43 = 242172.
    /// </summary>
    public static String aOl() {
        return ewp[4183] ?? ewq(4183, 242095, 34);
    }
    
    public static String aOM() {
        return ewp[4184] ?? ewq(4184, 242129, 43);
    }
    
    public static String aOm() {
        return ewp[4185] ?? ewq(4185, 242172, 16);
    }
    
    /// <summary>
    /// aON passes 87: 242188 + 87 = 242275, the second constant of aOn.
    /// </summary>
    public static String aON() {
        return ewp[4186] ?? ewq(4186, 242188, 87);
    }
    
    /// <summary>
    /// Short steps follow: aOn's 4 gives 242279 and aOO's 3 gives 242282 for aOo.
    /// </summary>
    public static String aOn() {
        return ewp[4187] ?? ewq(4187, 242275, 4);
    }
    
    public static String aOO() {
        return ewp[4188] ?? ewq(4188, 242279, 3);
    }
    
    public static String aOo() {
        return ewp[4189] ?? ewq(4189, 242282, 13);
    }
    
    public static String aOP() {
        return ewp[4190] ?? ewq(4190, 242295, 8);
    }
    
    public static String aOp() {
        return ewp[4191] ?? ewq(4191, 242303, 4);
    }
    
    public static String aOQ() {
        return ewp[4192] ?? ewq(4192, 242307, 10);
    }
    
    public static String aOq() {
        return ewp[4193] ?? ewq(4193, 242317, 10);
    }
    
    public static String aOR() {
        return ewp[4194] ?? ewq(4194, 242327, 11);
    }
    
    public static String aOr() {
        return ewp[4195] ?? ewq(4195, 242338, 23);
    }
    
    public static String aOS() {
        return ewp[4196] ?? ewq(4196, 242361, 25);
    }
    
    public static String aOs() {
        return ewp[4197] ?? ewq(4197, 242386, 23);
    }
    
    public static String aOT() {
        return ewp[4198] ?? ewq(4198, 242409, 17);
    }
    
    public static String aOt() {
        return ewp[4199] ?? ewq(4199, 242426, 8);
    }
    
    public static String aOU() {
        return ewp[4200] ?? ewq(4200, 242434, 11);
    }
    
    public static String aOu() {
        return ewp[4201] ?? ewq(4201, 242445, 13);
    }
    
    public static String aOV() {
        return ewp[4202] ?? ewq(4202, 242458, 36);
    }
    
    public static String aOv() {
        return ewp[4203] ?? ewq(4203, 242494, 20);
    }
    
    /// <summary>
    /// aOW passes 70: 242514 + 70 = 242584 for aOw.
    /// </summary>
    public static String aOW() {
        return ewp[4204] ?? ewq(4204, 242514, 70);
    }
    
    public static String aOw() {
        return ewp[4205] ?? ewq(4205, 242584, 15);
    }
    
    public static String aOX() {
        return ewp[4206] ?? ewq(4206, 242599, 14);
    }
    
    public static String aOx() {
        return ewp[4207] ?? ewq(4207, 242613, 14);
    }
    
    public static String aOY() {
        return ewp[4208] ?? ewq(4208, 242627, 15);
    }
    
    public static String aOy() {
        return ewp[4209] ?? ewq(4209, 242642, 6);
    }
    
    public static String aOZ() {
        return ewp[4210] ?? ewq(4210, 242648, 13);
    }
    
    public static String aOz() {
        return ewp[4211] ?? ewq(4211, 242661, 48);
    }
    
    /// <summary>
    /// The ao names begin at index 4212, carrying on from aOz's 242661 + 48 = 242709. aoA to aob
    /// each pass 6, giving 242709, 242715, 242721 and 242727.
    /// </summary>
    public static String aoA() {
        return ewp[4212] ?? ewq(4212, 242709, 6);
    }
    
    public static String aoa() {
        return ewp[4213] ?? ewq(4213, 242715, 6);
    }
    
    public static String aoB() {
        return ewp[4214] ?? ewq(4214, 242721, 6);
    }
    
    public static String aob() {
        return ewp[4215] ?? ewq(4215, 242727, 6);
    }
    
    public static String aoC() {
        return ewp[4216] ?? ewq(4216, 242733, 4);
    }
    
    public static String aoc() {
        return ewp[4217] ?? ewq(4217, 242737, 7);
    }
    
    public static String aoD() {
        return ewp[4218] ?? ewq(4218, 242744, 13);
    }
    
    public static String aod() {
        return ewp[4219] ?? ewq(4219, 242757, 13);
    }
    
    public static String aoE() {
        return ewp[4220] ?? ewq(4220, 242770, 13);
    }
    
    public static String aoe() {
        return ewp[4221] ?? ewq(4221, 242783, 8);
    }
    
    public static String aoF() {
        return ewp[4222] ?? ewq(4222, 242791, 19);
    }
    
    public static String aof() {
        return ewp[4223] ?? ewq(4223, 242810, 16);
    }
    
    public static String aoG() {
        return ewp[4224] ?? ewq(4224, 242826, 15);
    }
    
    public static String aog() {
        return ewp[4225] ?? ewq(4225, 242841, 26);
    }
    
    public static String aoH() {
        return ewp[4226] ?? ewq(4226, 242867, 9);
    }
    
    public static String aoh() {
        return ewp[4227] ?? ewq(4227, 242876, 11);
    }
    
    public static String aoI() {
        return ewp[4228] ?? ewq(4228, 242887, 19);
    }
    
    public static String aoi() {
        return ewp[4229] ?? ewq(4229, 242906, 15);
    }
    
    public static String aoJ() {
        return ewp[4230] ?? ewq(4230, 242921, 19);
    }
    
    public static String aoj() {
        return ewp[4231] ?? ewq(4231, 242940, 22);
    }
    
    public static String aoK() {
        return ewp[4232] ?? ewq(4232, 242962, 19);
    }
    
    public static String aok() {
        return ewp[4233] ?? ewq(4233, 242981, 17);
    }
    
    public static String aoL() {
        return ewp[4234] ?? ewq(4234, 242998, 12);
    }
    
    public static String aol() {
        return ewp[4235] ?? ewq(4235, 243010, 6);
    }
    
    public static String aoM() {
        return ewp[4236] ?? ewq(4236, 243016, 21);
    }
    
    public static String aom() {
        return ewp[4237] ?? ewq(4237, 243037, 11);
    }
    
    public static String aoN() {
        return ewp[4238] ?? ewq(4238, 243048, 8);
    }
    
    /// <summary>
    /// aon carries the largest third constant among these accessors, 135: 243056 + 135 = 243191 for
    /// aoO.
    /// </summary>
    public static String aon() {
        return ewp[4239] ?? ewq(4239, 243056, 135);
    }
    
    public static String aoO() {
        return ewp[4240] ?? ewq(4240, 243191, 21);
    }
    
    public static String aoo() {
        return ewp[4241] ?? ewq(4241, 243212, 10);
    }
    
    public static String aoP() {
        return ewp[4242] ?? ewq(4242, 243222, 23);
    }
    
    /// <summary>
    /// aop and aoQ pass 53 and 66: 243245 + 53 = 243298, then 243298 + 66 = 243364 for aoq.
    /// </summary>
    public static String aop() {
        return ewp[4243] ?? ewq(4243, 243245, 53);
    }
    
    public static String aoQ() {
        return ewp[4244] ?? ewq(4244, 243298, 66);
    }
    
    /// <summary>
    /// aoq passes 98: 243364 + 98 = 243462 for aoR.
    /// </summary>
    public static String aoq() {
        return ewp[4245] ?? ewq(4245, 243364, 98);
    }
    
    public static String aoR() {
        return ewp[4246] ?? ewq(4246, 243462, 42);
    }
    
    public static String aor() {
        return ewp[4247] ?? ewq(4247, 243504, 15);
    }
    
    public static String aoS() {
        return ewp[4248] ?? ewq(4248, 243519, 16);
    }
    
    public static String aos() {
        return ewp[4249] ?? ewq(4249, 243535, 11);
    }
    
    public static String aoT() {
        return ewp[4250] ?? ewq(4250, 243546, 16);
    }
    
    /// <summary>
    /// The last accessor, index 4251; its range ends at 243562 + 14 = 243576.
    /// </summary>
    public static String aot() {
        return ewp[4251] ?? ewq(4251, 243562, 14);
    }
}
