// Replacement for the app's GalsaraService WCF service, which is not in this repository: the same
// contract and actions over basicHttpBinding at the address of src/ServiceReferences.ClientConfig.
// Its teams, matches and images come from data/; standings and results count the matches played
// before "now" (GALSARA_NOW, an ISO time; default: the clock). Users and feedback are kept and printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using GarvaRio.GalsaraServiceReference;

[ServiceContract(Namespace = "", Name = "GalsaraService")]
public interface IGalsaraService
{
    [OperationContract(Action = "urn:GalsaraService/GetImages", ReplyAction = "urn:GalsaraService/GetImagesResponse")]
    List<ImageInfo> GetImages();

    [OperationContract(Action = "urn:GalsaraService/SaveUserInfo", ReplyAction = "urn:GalsaraService/SaveUserInfoResponse")]
    void SaveUserInfo(UserInfo user);

    [OperationContract(Action = "urn:GalsaraService/AddFeedback", ReplyAction = "urn:GalsaraService/AddFeedbackResponse")]
    void AddFeedback(Feedback feedback);

    [OperationContract(Action = "urn:GalsaraService/GetTeams", ReplyAction = "urn:GalsaraService/GetTeamsResponse")]
    List<Team> GetTeams();

    [OperationContract(Action = "urn:GalsaraService/GetAllMatches", ReplyAction = "urn:GalsaraService/GetAllMatchesResponse")]
    List<Schedule> GetAllMatches();

    [OperationContract(Action = "urn:GalsaraService/GetNextMatch", ReplyAction = "urn:GalsaraService/GetNextMatchResponse")]
    Schedule GetNextMatch();
}

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
public class GalsaraService : IGalsaraService
{
    private readonly string _data;
    private readonly DateTime? _now;
    private readonly Dictionary<long, UserInfo> _users = new Dictionary<long, UserInfo>();
    private readonly List<Feedback> _feedback = new List<Feedback>();

    public GalsaraService(string dataDir, DateTime? now)
    {
        _data = dataDir;
        _now = now;
    }

    private DateTime Now { get { return _now ?? DateTime.UtcNow; } }

    public static void Main(string[] args)
    {
        // args: the client config, the proxy's port, its certificate (PKCS#12), the data folder
        var address = XDocument.Load(args[0]).Descendants("endpoint").First().Attribute("address").Value;
        var now = Environment.GetEnvironmentVariable("GALSARA_NOW");
        var service = new GalsaraService(args[3], string.IsNullOrEmpty(now) ? (DateTime?)null : DateTimeOffset.Parse(now).UtcDateTime);
        var host = new ServiceHost(service, new Uri(address));
        host.AddServiceEndpoint(typeof(IGalsaraService), new BasicHttpBinding(), "");
        host.Open();
        new Proxy(int.Parse(args[1]), args[2], args[3]).Start();
        Console.WriteLine("[servers] GalsaraService at " + address + ", now " + service.Now.ToString("u") + "; proxy on 127.0.0.1:" + args[1]);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    internal static IEnumerable<string[]> Read(string dataDir, string file)
    {
        return File.ReadAllLines(Path.Combine(dataDir, file)).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split('|'));
    }

    /// <summary>Every match; the goals only of those played before now.</summary>
    public List<Schedule> GetAllMatches()
    {
        return Read(_data, "matches.txt").Select(f =>
        {
            var time = DateTimeOffset.Parse(f[0]).UtcDateTime;
            bool played = time < Now;
            return new Schedule
            {
                Time = time, FirstTeam = f[1], SecondTeam = f[2], Venu = f[5],
                FirstTeamGoal = played ? int.Parse(f[3]) : (int?)null,
                SecondTeamGoal = played ? int.Parse(f[4]) : (int?)null
            };
        }).OrderBy(m => m.Time).ToList();
    }

    public Schedule GetNextMatch()
    {
        return GetAllMatches().FirstOrDefault(m => m.Time > Now);
    }

    /// <summary>The teams with their group standings: 3 points a win, 1 a draw.</summary>
    public List<Team> GetTeams()
    {
        var played = GetAllMatches().Where(m => m.FirstTeamGoal != null).ToList();
        return Read(_data, "teams.txt").Select(f =>
        {
            var team = new Team { Id = int.Parse(f[0]), Name = f[1], Group = f[2] };
            foreach (var m in played.Where(m => m.FirstTeam == team.Name || m.SecondTeam == team.Name))
            {
                int scored = m.FirstTeam == team.Name ? m.FirstTeamGoal.Value : m.SecondTeamGoal.Value;
                int conceded = m.FirstTeam == team.Name ? m.SecondTeamGoal.Value : m.FirstTeamGoal.Value;
                team.MP++;
                team.GF += scored;
                team.GA += conceded;
                if (scored > conceded) team.W++;
                else if (scored == conceded) team.D++;
                else team.L++;
            }
            team.Pts = 3 * team.W + team.D;
            return team;
        }).ToList();
    }

    public List<ImageInfo> GetImages()
    {
        return Read(_data, "images.txt").Select(f => new ImageInfo { Title = f[0], Url = f[1] }).ToList();
    }

    public void SaveUserInfo(UserInfo user)
    {
        _users[user.Id] = user;
        Console.WriteLine("[service] user saved: " + user.Id + " " + user.FirstName + " " + user.LastName + " (" + _users.Count + " users)");
    }

    public void AddFeedback(Feedback feedback)
    {
        _feedback.Add(feedback);
        var from = feedback.UserInfo == null ? "a visitor" : feedback.UserInfo.FirstName + " " + feedback.UserInfo.LastName;
        Console.WriteLine("[service] feedback #" + _feedback.Count + " from " + from + ": " + feedback.FeedbackText);
    }
}
