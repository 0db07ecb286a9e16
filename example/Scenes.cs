// The scenes of the three games, built in code with only the objects that the scripts look up, compare or are wired to.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer index shared by both grounds and the moving platforms; Nivel turns it into the one-bit
    /// mask 1 &lt;&lt; 8 = 256 for whatIsGround, and OverlapBox tests a box's layer against that
    /// bit.
    /// </summary>
    const int groundLayer = 8;

    /// <summary>
    /// Each name is paired with the method that builds it; both levels use Nivel, whose second
    /// argument becomes the Portal's levelToLoad, so nivel1 points on to nivel2 and nivel2 back to
    /// menu.
    /// </summary>
    public static void Register()
    {
        Engine.Register("bici", Bici);
        Engine.Register("burbujas", Burbujas);
        Engine.Register("menu", () => New("menu").AddComponent<Menuctrl_06ESP>());
        Engine.Register("nivel1", () => Nivel("nivel1", "nivel2"));
        Engine.Register("nivel2", () => Nivel("nivel2", "menu"));
    }

    static GameObject New(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector2(x, y);
        return g;
    }

    // a box of w by h at (x, y): a trigger unless solid
    static GameObject Box(string name, float x, float y, float w, float h, bool solid = false, Transform parent = null)
    {
        var box = New(name, x, y, parent).AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        // With solid left false, the physics step only raises trigger messages for the box; solid
        // boxes also push bodies out of them.
        box.isTrigger = !solid;
        return box.gameObject;
    }

    static Text Label(string name, Transform parent = null) => New(name, 0, 0, parent).AddComponent<Text>();

    // kept out of the running scene, to be instantiated
    static GameObject Prefab(GameObject g)
    {
        // The frame loop calls Update only for scripts whose object is active in the hierarchy, so
        // a template set inactive here stays idle.
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// One inactive empty object per name, in the order of the names, which Burbujas relies on when
    /// it hands the six effects out by index.
    /// </summary>
    static GameObject[] Prefabs(params string[] names) => names.Select(n => Prefab(New(n))).ToArray();

    static GameObject Tagged(GameObject g, string tag, int layer = 0)
    {
        g.tag = tag;
        g.layer = layer;
        return g;
    }

    // the cycling game: the road runs up from y 0, its right lane at x 0.8, its left at -0.8
    static void Bici()
    {
        var player = Box("Player", 0.8f, 2, 0.6f, 1.2f, true);
        // A gravityScale of 0 makes the physics step add nothing to this player's velocity.
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<Animator>();
        var cycle = player.AddComponent<CycleController>();
        cycle.acceleration = 125;
        cycle.turnSpeed = 2;
        cycle.cycleSound = player.AddComponent<AudioSource>();
        cycle.txtVidas = Enumerable.Range(0, 4).Select(i => Label("vida" + i)).ToArray();
        foreach (var t in cycle.txtVidas)
            t.gameObject.SetActive(false);
        cycle.txtPuntos = Label("puntos");
        cycle.txtTime = Label("tiempo");
        cycle.screens = Prefabs("inicio", "choque", "obstaculo delante", "peatones", "velocidad", "fuera", "casa", "tiempo acabado");

        var camera = New("Main Camera", 0, 5);
        var follow = camera.AddComponent<CameraFollowY>();
        follow.follow = player.transform;
        follow.offSetY = 3;
        var velocimeter = Label("velocimetro").gameObject.AddComponent<VelocimeterController>();
        velocimeter.needle = New("aguja");

        var road = New("roadGenerator").AddComponent<roadGenerator>();
        road.spawnerClista = New("spawnerciclista", 0, 12, camera.transform).transform;
        Box("destroyerciclista", 0, -4, 6, 1, false, camera.transform);
        road.ciclista = Prefab(Box("ciclista", 0, 0, 0.6f, 1.2f));
        road.ciclista.AddComponent<ciclistaController>();
        road.ciclista.AddComponent<Animator>();
        // parts1 and parts3 are 23.01 long and parts2 twice that, 46.02; each part's edges span
        // its full length.
        road.parts1 = new[]
        {
            Part("tramo1", 23.01f, Crossing(10), Box("destroyerpeaton", -4.5f, 10, 1, 4), Box("destroyerpeaton", 4.5f, 10, 1, 4)),
            Part("tramo1b", 23.01f, Box("obstaculo", 0.8f, 10, 0.8f, 0.8f)),
        };
        road.parts2 = new[] { Part("tramo2", 46.02f, Box("senalprohib", 0, 5, 5, 0.2f), Box("senalfinprohib", 0, 20, 5, 0.2f)) };
        road.parts3 = new[] { Part("tramo3", 23.01f, Box("finalcasa", 0, 10, 5, 1)) };
    }

    // a road part from y 0 to length, with its edges and the items given
    static GameObject Part(string name, float length, params GameObject[] items)
    {
        var part = New(name);
        foreach (var item in items)
            item.transform.parent = part.transform;
        // The two edges are 0.4 wide at x -2.4 and 2.4 and centred at half the length, so for
        // 23.01 the centre is 11.505 and each edge runs from y 0 to 23.01.
        Box("bordecarretera", -2.4f, length / 2, 0.4f, length, false, part.transform);
        Box("bordecarretera", 2.4f, length / 2, 0.4f, length, false, part.transform);
        return Prefab(part);
    }

    // a crossing over the road at y, its pedestrians' points on the right side
    static GameObject Crossing(float y)
    {
        // A 5 by 2 trigger across the road, tagged pasopeaton.
        var crossing = Tagged(Box("pasopeaton", 0, y, 5, 2), "pasopeaton");
        var paso = crossing.AddComponent<pasoController>();
        // Five points at x 1, 1.3, 1.6, 1.9 and 2.2, all at the crossing's height.
        paso.peatonPos = Enumerable.Range(0, 5).Select(i => New("peatonPos", 1 + 0.3f * i, y, crossing.transform).transform).ToArray();
        paso.peaton = Prefab(Box("peaton", 0, 0, 0.5f, 1));
        var peaton = paso.peaton.AddComponent<peatonController>();
        peaton.sprites = new[] { new Sprite(), new Sprite() };
        paso.peaton.AddComponent<SpriteRenderer>();
        peaton.anim = paso.peaton.AddComponent<Animator>();
        peaton.anim.enabled = false;
        return crossing;
    }

    // the bubble runner: the player runs on the spot at x -5, the bubbles come from x 8
    static void Burbujas()
    {
        // The ground's top is at y -0.5, where the one-high player at y 0 has its bottom, so the
        // player starts standing on it.
        Box("Ground", 0, -1, 30, 1, true);
        var player = Box("Player", -5, 0, 0.8f, 1, true);
        player.AddComponent<Rigidbody2D>().gravityScale = 5;
        player.AddComponent<Animator>();
        var runner = player.AddComponent<PlayerController04>();
        runner.mat = new Material();
        runner.maxJumpHeight = 3;
        var effects = Prefabs("dustEff", "bblEffB", "bblEffM", "bienEff", "malEff", "jumpEff");
        (runner.dustEff, runner.bblEffB, runner.bblEffM, runner.bienEff, runner.malEff, runner.jumpEff) = (effects[0], effects[1], effects[2], effects[3], effects[4], effects[5]);
        runner.timetxt = Label("timetxt").gameObject;
        runner.dustPos = New("dustPos", -5, -0.5f, player.transform).transform;
        runner.gameoverScreen = Prefab(New("gameover"));
        runner.gameoverpuntos = Label("gameoverpuntos", runner.gameoverScreen.transform);
        runner.gameoverrecord = Label("gameoverrecord", runner.gameoverScreen.transform);

        var generator = New("itemGenerator", 8, 0).AddComponent<itemGenerator>();
        // Three bubble templates, bbl0 to bbl2, all tagged bbl; the loop below gives each a bblID
        // equal to its index.
        generator.bubbles = Enumerable.Range(0, 3).Select(id => Prefab(Tagged(Box("bbl" + id, 0, 0, 0.8f, 0.8f), "bbl"))).ToArray();
        for (int id = 0; id < 3; id++)
            generator.bubbles[id].AddComponent<BubbleController>().bblID = id;
        // These objects carry only names and starting texts; the buttons sit at x -2, 0 and 2 on y
        // -3, and redbtn shares btn0's spot.
        Label("puntostxt").text = "0";
        Label("vidastxt").text = "3";
        for (int id = 0; id < 3; id++)
            New("btn" + id, -2 + 2 * id, -3);
        New("redbtn", -2, -3);
        New("portada");
        New("espacioparajugar");
    }

    // the egg platformer: ground from x -7 to 3 and from 9 to 15, a platform between them and one over the first
    static void Nivel(string level, string next)
    {
        // The player keeps the default gravityScale of 1, and its bottom at y -0.5 rests on the
        // grounds' tops.
        var player = Tagged(Box("Player", 0, 0, 0.8f, 1, true), "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        var control = player.AddComponent<PlayerControl_06ESP>();
        control.feet = New("feet", 0, -0.5f, player.transform).transform;
        control.boxWidth = 0.6f;
        control.boxHeight = 0.1f;
        control.whatIsGround = 1 << groundLayer;
        control.jumpSpeed = 400;
        control.shiplevelEnd = New("shiplevelEnd");
        control.planelevelEnd = New("planelevelEnd");
        // The grounds are centred at -2 and 12 and are 10 and 6 wide, so they span x -7 to 3 and 9
        // to 15.
        Tagged(Box("Ground", -2, -1, 10, 1, true), "Ground", groundLayer);
        Tagged(Box("Ground", 12, -1, 6, 1, true), "Ground", groundLayer);

        var there = New("plataforma ida y vuelta").AddComponent<MovingObject_Start_End_Start_06ESP>();
        // The 2-wide platform has its points at x 4 and 8, so it covers 3 to 5 at the start and 7
        // to 9 at the end; its top, at -0.5, is level with the grounds'.
        there.objectToMove = Platform(4, -0.75f);
        there.startPoint = New("inicio", 4, -0.75f).transform;
        there.endPoint = New("final", 8, -0.75f).transform;
        there.moveSpeed = 2;
        var loop = New("plataforma en bucle").AddComponent<MovingObject_Start_End_Looping_06ESP>();
        // Its points at x -6 and -3 put it 1.75 up, over the first ground.
        loop.objectToMove = Platform(-6, 1.75f);
        loop.startPoint = New("inicio", -6, 1.75f).transform;
        loop.endPoint = New("final", -3, 1.75f).transform;
        loop.moveSpeed = 2;
        loop.WaitTime = 1;

        var egg = Box("Egg", -6, 0, 0.5f, 0.5f);
        egg.AddComponent<Eggs_06ESP>().Egg = egg;
        New("LevelManager").AddComponent<LevelManager_06ESP>().huevoOk = New("huevoOk");
        Box("Portal", 13, 0.5f, 1, 2).AddComponent<Portal_06ESP>().levelToLoad = next;
        Box("StarShip", 10.5f, 3, 1.5f, 1).AddComponent<StarShip_06ESP>().leveltoLoad = level;
        // The KillPlane is 60 wide at y -10, below both grounds; KillShip stands at x 15.5, just
        // past the second ground's end.
        Tagged(Box("KillPlane", 4, -10, 60, 1), "KillPlane");
        Tagged(Box("KillShip", 15.5f, 0.5f, 1, 3), "KillShip");
        New("botones").AddComponent<Menuctrl_06ESP>();
    }

    /// <summary>
    /// Solid and on layer 8, like the grounds, so an OverlapBox with whatIsGround's mask finds it.
    /// </summary>
    static GameObject Platform(float x, float y) => Tagged(Box("MovingPlatform", x, y, 2, 0.5f, true), "MovingPlatform", groundLayer);
}
