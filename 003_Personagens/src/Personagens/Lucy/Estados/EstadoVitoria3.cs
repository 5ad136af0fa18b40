/*
 * Victory pose. Control is removed on entry, and then at three tuned frames it plays a jump sound,
 * a fixed first line and a randomly chosen second line. On frame 180 exactly it sets
 * ConcluiuPoseVitoria.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using Zalvovo.Engine;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;

    public class EstadoVitoria3 : EstadoPersonagem
    {
        private readonly FalaEstado fala1 = new FalaEstado("073", 4);

        private readonly FalaEstado[] falas2Normais = new[] { new FalaEstado("071", 5), new FalaEstado("072", 5) };

        /// <summary>
        /// Alternative second lines, used when the opponent is a PersonagemLucyB.
        /// </summary>
        private readonly FalaEstado[] falas2LucyB = new[] { new FalaEstado("076", 5), new FalaEstado("077", 5) };

        public EstadoVitoria3(Personagem personagem) : base("Vitoria3", "Vitoria03", personagem)
        {
        }

        private int FrameSom => Constantes.Lucy.Int("Vitoria3.FrameSom");

        private int FrameFala1 => Constantes.Lucy.Int("Vitoria3.FrameFala1");

        private int FrameFala2 => Constantes.Lucy.Int("Vitoria3.FrameFala2");

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
            }

            if (frameAtual == this.FrameFala1)
            {
                this.personagem.ControladorFalas.ReproduzirFala(this.fala1);
            }

            // Each event fires only on its exact frame. If two tuned frames are equal, both events
            // happen in the same Update, in this order.
            if (frameAtual == this.FrameFala2)
            {
                this.ReproduzirFala();
            }

            if (frameAtual == 180)
            {
                this.personagem.ConcluiuPoseVitoria = true;
            }
        }

        private void ReproduzirFala()
        {
            // The opponent's runtime type picks the pool. Each pool has two entries, so Next
            // returns 0 or 1 with equal chance.
            if (this.adversario is PersonagemLucyB)
            {
                var indiceFala = Servicos.Get<System.Random>().Next(this.falas2LucyB.Length);
                this.personagem.ControladorFalas.ReproduzirFala(this.falas2LucyB[indiceFala]);
            }
            else
            {
                var indiceFala = Servicos.Get<System.Random>().Next(this.falas2Normais.Length);
                this.personagem.ControladorFalas.ReproduzirFala(this.falas2Normais[indiceFala]);
            }
        }
    }
}
