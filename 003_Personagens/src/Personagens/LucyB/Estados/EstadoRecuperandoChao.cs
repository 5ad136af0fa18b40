/*
 * Stands the character back up after a fall. On entry it grounds and stops the character, snaps it
 * to floor height, plays landing and dash effects, gives it a horizontal push with friction, and
 * plays one voice line. Each frame it runs physics until the animation ends, then switches to
 * "Gingando".
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar recuperando a posição normal logo após ter caído.
    /// </summary>
    public class EstadoRecuperandoChao : EstadoPersonagem
    {
        /// <summary>
        /// These are the generic voice lines; falaLucy is an extra line that is only possible when
        /// the opponent is a PersonagemLucy.
        /// </summary>
        private readonly FalaEstado[] falas = new[] { new FalaEstado("015", 4) };
        private readonly FalaEstado falaLucy = new FalaEstado("041", 4);

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoRecuperandoChao"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoRecuperandoChao(Personagem personagem)
            : base(
                "RecuperandoChao",
                "RecuperaQueda",
                personagem)
        {
        }

        private float Atrito => Constantes.LucyB.Float("RecuperandoChao.Atrito");
        private float ImpulsoHorizontal => Constantes.LucyB.Float("RecuperandoChao.ImpulsoHorizontal");

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaNoChao = true;
            this.personagem.EstaControlavel = false;

            // All physics is zeroed first, so no speed from the fall carries into the floor snap
            // or the push.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);

            this.CorrigirLado(false);

            this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            // Replaces the zeroed physics with the push and its friction; AtualizarFisica in
            // Update then moves the character each frame.
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0, this.Atrito, 0, 0, 0, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            this.telaLuta.InserirSpark(new Dash(this.personagem.Posicao, this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

            this.ReproduzirFala();
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }

        private void ReproduzirFala()
        {
            // Next(Length + 1) returns 0 with chance 1/(Length+1); with the single generic line
            // here, that is 1 in 2. Otherwise, and against any other opponent, a generic line is
            // chosen uniformly.
            if (this.adversario is PersonagemLucy && Servicos.Get<System.Random>().Next(this.falas.Length + 1) == 0)
            {
                this.personagem.ControladorFalas.ReproduzirFala(this.falaLucy);
                return;
            }

            int indice = Servicos.Get<System.Random>().Next(this.falas.Length);
            this.personagem.ControladorFalas.ReproduzirFala(this.falas[indice]);
        }
    }
}
