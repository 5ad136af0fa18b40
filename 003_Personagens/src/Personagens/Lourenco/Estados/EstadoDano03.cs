/*
 * Lourenco's third hit reaction. Entry locks controls and shows an X effect only while life is
 * above zero. On frame 2 a random line is spoken and the fall is set up. Physics runs every frame,
 * and from frame 2 on, reaching floor height switches to "DanoCaindo".
 */
using System;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDano03 : EstadoPersonagem
    {
        private readonly FalaEstado[] falas = 
        {
            new FalaEstado("176", 5),
            new FalaEstado("177", 5),
            new FalaEstado("188", 5),
            new FalaEstado("191", 5),
        };


        public EstadoDano03(Personagem personagem) : base("Dano03", "Dano03", personagem) { }


        protected override void OnInicializar()
        {
            // Desativa os controles
            personagem.EstaControlavel = false;

            // Inicializa o efeito
            if (personagem.Vida > 0)
                telaLuta.InserirSpark(new X(personagem), PosicaoNaCamada.Frente);
        }

        /// <summary>
        /// Larger Y is lower on screen, since landing is tested with Y &gt;= AlturaChao. On frame 2
        /// the character is marked airborne if it is above the floor. If it is still grounded while
        /// moving and accelerating downward, vertical motion is cleared. The frameAtual &gt;= 2
        /// guard stops frames 0 and 1 from leaving before this setup runs.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Começa a cair
            if (frameAtual == 2)
            {
                // Fala
                ReproduzirFala();

                // Personagem está no ar
                if (personagem.Posicao.Y < cenario.AlturaChao)
                    personagem.EstaNoChao = false;


                // Personagem no chão não fica caindo ou subindo
                if (personagem.EstaNoChao && personagem.Velocidade.Y > 0 && personagem.Aceleracao.Y > 0)
                {
                    // Only Y is cleared; the X part of both vectors is kept, so horizontal motion
                    // continues.
                    personagem.Velocidade = new Microsoft.Xna.Framework.Vector2(personagem.Velocidade.X, 0);
                    personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, 0);
                }
            }


            // Atualiza
            personagem.AtualizarFisica();


            // Terminou?
            if (personagem.Posicao.Y >= cenario.AlturaChao && frameAtual >= 2)
                personagem.ControladorEstados.TrocarEstado("DanoCaindo");
        }

        /// <summary>
        /// Next(4) gives 0 to 3, so each of the four lines has the same chance.
        /// </summary>
        private void ReproduzirFala()
        {
            // Reproduz a fala
            int i = Servicos.Get<Random>().Next(falas.Length);
            personagem.ControladorFalas.ReproduzirFala(falas[i]);
        }
    }
}
